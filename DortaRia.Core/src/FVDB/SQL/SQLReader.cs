/*
 * Wraps an IDataReader and reads columns addressed by enum. With a position map, the map gives
 * each column's ordinal; without one, the enum's GetHashCode value is used. Typed getters share
 * three helpers that differ only in what an empty column gives: ConvertToType returns the caller's
 * default, GetColumnOrDBNull returns DBNull.Value, and ConvertToTypeOrNull returns null. Call Read
 * before any getter. Dispose and the finalizer close the reader if it is still open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using DortaRia.Core.DB;

namespace DortaRia.Core.FVDB.SQL
{
    public partial class SQLReader : IDisposable
    {
        readonly IDataReader rdr;
        /// <summary>
        /// Maps a column enum to its ordinal in the result set; it is null when the single-argument
        /// constructor was used.
        /// </summary>
        private readonly Dictionary<Enum, int> enumSelectPos;

        public SQLReader(IDataReader aSqlCeDataReader)
        {
            rdr = aSqlCeDataReader;
        }

        public SQLReader(IDataReader aSqlCeDataReader, Dictionary<Enum, int> aEnumSelectPos)
        {
            rdr            = aSqlCeDataReader;
            enumSelectPos = aEnumSelectPos;
        }

        /// <summary>
        /// Closes a reader that was left open when this wrapper is collected without Dispose.
        /// </summary>
        ~SQLReader()
        {
            if (rdr == null) return;
            if (!rdr.IsClosed) rdr.Close();
        }

        public void Close()
        {
            rdr.Close();
        }

        /// <summary>
        /// advance to next row returned by query, or false if no more. inital state is infront of first row .
        /// </summary>
        /// <returns></returns>
        public bool Read()
        {
            return rdr.Read();
        }

        /// <summary>
        /// With a position map, a column missing from the map throws KeyNotFoundException.
        /// </summary>
        private object this[Enum aColumn]
        {
            get
            {
                return enumSelectPos == null
                        ? rdr[aColumn.GetHashCode()]
                        : rdr[enumSelectPos[aColumn]];
            }
        }

        public bool ContainsColumn(Enum aColumn)
        {
            // Always false when no position map was given.
            return enumSelectPos?.ContainsKey(aColumn) == true;
        }

        [LocalizationRequired(false)]
        private object ConvertToType(Enum aColumn, Type sysType, object defaultValue)
        {
            var colValue = this[aColumn];

            if (colValue != null && colValue != DBNull.Value)
            {
                // Convert.ChangeType turns, for example, a stored long 5 into an int 5. The
                // default value below is returned without conversion.
                return Convert.ChangeType(colValue, sysType);
            }

            return defaultValue;
        }

        private T? ConvertToTypeOrNull<T>(Enum aColumn) where T : struct
        {
            return ConvertToTypeOrNull<T>(this[aColumn]);
        }

        public static T? ConvertToTypeOrNull<T>(object obj) where T : struct
        {
            if (obj != null && obj != DBNull.Value)
            {
                return (T)Convert.ChangeType(obj, typeof(T));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The body is empty, and Conditional removes every call from builds without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        private void CheckSysType(Enum aColumn, Type sysType)
        {
        }

        [LocalizationRequired(false)]
        private object GetColumnOrDBNull(Enum aColumn, Type sysType)
        {
            var colValue = this[aColumn];

            if (colValue != null && colValue != DBNull.Value)
            {
                return Convert.ChangeType(colValue, sysType);
            }

            return DBNull.Value;
        }

        public int GetInt32(Enum aColumn, int defaultValue)
        {
            return (int)ConvertToType(aColumn, typeof(int), defaultValue);
        }

        public object GetInt32OrDBNull(Enum aColumn)
        {
            CheckSysType(aColumn, typeof(int));

            return GetColumnOrDBNull(aColumn, typeof(int));
        }

        public string GetString(Enum aColumn, string defaultValue)
        {
            return (string)ConvertToType(aColumn, typeof(string), defaultValue);
        }

        public object GetStringOrDBNull(Enum aColumn)
        {
            CheckSysType(aColumn, typeof(string));

            return GetColumnOrDBNull(aColumn, typeof(string));
        }

        public float GetFloat(Enum aColumn, float defaultValue)
        {
            // The value is read as double and then narrowed. A default float passes through
            // unconverted and is narrowed the same way.
            return Convert.ToSingle(ConvertToType(aColumn, typeof(double), defaultValue));
        }

        public decimal GetDecimal(Enum aColumn, decimal defaultValue)
        {
            // A stored value arrives as double, such as 1.5, and becomes 1.5m. The caller's
            // decimal default comes back as a decimal and is returned as it is.
            var val = ConvertToType(aColumn, typeof(double), defaultValue);
            if (val is double dblVal)
            {
                return new decimal(dblVal);
            }

            if (val is Decimal decVal)
            {
                return decVal;
            }

            return Convert.ToDecimal(val);
        }

        public double GetDouble(Enum aColumn, double defaultValue)
        {
            return (double)ConvertToType(aColumn, typeof(double), defaultValue);
        }

        public object GetFloatOrDBNull(Enum aColumn)
        {
            CheckSysType(aColumn, typeof(float));

            // Converts straight to float, unlike GetFloat, which goes through double.
            return GetColumnOrDBNull(aColumn, typeof(float));
        }

        public byte GetByte(Enum aColumn, byte defaultValue)
        {
            CheckSysType(aColumn, typeof(byte));

            return (byte)ConvertToType(aColumn, typeof(byte), defaultValue);
        }

        public object GetByteOrDBNull(Enum aColumn)
        {
            CheckSysType(aColumn, typeof(byte));

            return GetColumnOrDBNull(aColumn, typeof(byte));
        }

        public DateTime GetDateTime(Enum aColumn, DateTime defaultValue)
        {
            return (DateTime)ConvertToType(aColumn, typeof(DateTime), defaultValue);
        }

        public object GetDateTimeOrDBNull(Enum aColumn)
        {
            CheckSysType(aColumn, typeof(DateTime));

            return GetColumnOrDBNull(aColumn, typeof(DateTime));
        }

        public bool GetBool(Enum aColumn, bool defaultValue)
        {
            return (bool)ConvertToType(aColumn, typeof(bool), defaultValue);
        }

        public object GetBoolOrDBNull(Enum aColumn)
        {
        	CheckSysType(aColumn, typeof(bool));

        	return GetColumnOrDBNull(aColumn, typeof(bool));
        }

        /// <summary>
        /// An empty column yields null.
        /// </summary>
        public byte[] GetByteArray(Enum aColumn) => GetByteArray(aColumn, null);

        public byte[] GetByteArray(Enum aColumn, byte[] defaultValue)
        {
            CheckSysType(aColumn, typeof(byte[]));

            return (byte[])ConvertToType(aColumn, typeof(byte[]), defaultValue);
        }

        public long GetInt64(Enum aColumn, long defaultValue)
        {
            return (long)ConvertToType(aColumn, typeof(long), defaultValue);
        }

        public Guid GetGuid(Enum aColumn, Guid defaultValue)
        {
            return (Guid)ConvertToType(aColumn, typeof(Guid), defaultValue);
        }

        public DateTimeOffset GetDateTimeOffset(Enum aColumn, DateTimeOffset defaultValue)
        {
            // The value is stored as text and parsed with invariant culture; a null column
            // yields the default value.
            var text = (string)ConvertToType(aColumn, typeof(string), null);
            // Parse throws FormatException when the stored text is not a valid offset.
            return text == null ? defaultValue : DateTimeOffset.Parse(text, CultureInfo.InvariantCulture);
        }

        public T? GetValueOrNull<T>(Enum aColumn) where T : struct
        {
            return ConvertToTypeOrNull<T>(aColumn);
        }

        public bool IsDBNull(Enum aColumn)
        {
            var columnValue = this[aColumn];

            // Both a null reference and DBNull.Value count as empty.
            if (columnValue == null || columnValue == DBNull.Value)
            {
                return true;
            }

            return false;
        }

        public void Dispose()
        {
            // Only closes the reader; it does not dispose it.
            if (!rdr.IsClosed) rdr.Close();
        }
    }
}
