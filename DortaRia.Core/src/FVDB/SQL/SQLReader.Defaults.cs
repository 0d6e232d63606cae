/*
 * Adds one-argument read overloads to SQLReader. Each passes a fixed default to the two-argument
 * read: 0 for numbers, null for text, false for bool and DateTime.MinValue for dates.
 */
using System;

namespace DortaRia.Core.FVDB.SQL
{
    public partial class SQLReader
    {
        // Reads without a given default: a NULL column gives the type's default value.
        public int GetInt32(Enum aColumn) => GetInt32(aColumn, 0);
        public string GetString(Enum aColumn) => GetString(aColumn, null);
        public byte GetByte(Enum aColumn) => GetByte(aColumn, 0);
        public bool GetBool(Enum aColumn) => GetBool(aColumn, false);
        public decimal GetDecimal(Enum aColumn) => GetDecimal(aColumn, 0m);
        public double GetDouble(Enum aColumn) => GetDouble(aColumn, 0d);
        public float GetFloat(Enum aColumn) => GetFloat(aColumn, 0f);
        public long GetInt64(Enum aColumn) => GetInt64(aColumn, 0L);
        public DateTime GetDateTime(Enum aColumn) => GetDateTime(aColumn, DateTime.MinValue);
    }
}
