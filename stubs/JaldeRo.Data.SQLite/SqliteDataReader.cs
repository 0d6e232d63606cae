// Stand-in for the maker's SQLite provider: the reader gives column values the .NET type of the
// column's declared SQL type (INT as Int32, BIT as Boolean, DATETIME as DateTime …), as that
// provider does; values of expressions keep SQLite's own type (integers as Int64).
using System;
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;

namespace JaldeRo.Data.SQLite
{
    internal sealed class SqliteTypedDataReader : DbDataReader
    {
        private readonly DbDataReader _reader;

        public SqliteTypedDataReader(DbDataReader reader)
        {
            _reader = reader;
        }

        internal static Type DeclaredType(string declared)
        {
            string name = Regex.Replace(declared ?? "", @"\(.*\)", "").Trim().ToUpperInvariant();
            switch (name)
            {
                case "INT": case "INT32": case "MEDIUMINT": return typeof(int);
                case "SMALLINT": case "INT16": return typeof(short);
                case "TINYINT": return typeof(byte);
                case "BIGINT": case "INTEGER": case "INT64": return typeof(long);
                case "BIT": case "BOOL": case "BOOLEAN": return typeof(bool);
                case "FLOAT": case "DOUBLE": case "REAL": return typeof(double);
                case "DECIMAL": case "MONEY": case "SMALLMONEY": case "NUMERIC": case "CURRENCY": return typeof(decimal);
                case "DATETIME": case "DATE": case "SMALLDATETIME": case "DATETIME2": case "TIMESTAMP": return typeof(DateTime);
                case "UNIQUEIDENTIFIER": case "GUID": return typeof(Guid);
                case "IMAGE": case "BLOB": case "VARBINARY": case "BINARY": return typeof(byte[]);
                case "": return null;
                default: return typeof(string);
            }
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || value is DBNull || type == null || type.IsInstanceOfType(value))
                return value;
            try
            {
                if (type == typeof(DateTime))
                    return value is string text ? DateTime.Parse(text, CultureInfo.InvariantCulture) : value;
                if (type == typeof(Guid))
                    return value is byte[] bytes ? new Guid(bytes) : Guid.Parse(value.ToString());
                if (type == typeof(byte[]))
                    return value is string s ? System.Text.Encoding.UTF8.GetBytes(s) : value;
                if (type == typeof(bool) && value is string flag)
                    return flag == "1" || flag.Equals("true", StringComparison.OrdinalIgnoreCase);
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return value;
            }
        }

        public override Type GetFieldType(int ordinal) => DeclaredType(_reader.GetDataTypeName(ordinal)) ?? _reader.GetFieldType(ordinal);

        public override object GetValue(int ordinal) =>
            Convert(_reader.GetValue(ordinal), DeclaredType(_reader.GetDataTypeName(ordinal)));

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public override bool GetBoolean(int ordinal) => System.Convert.ToBoolean(GetValue(ordinal));
        public override byte GetByte(int ordinal) => System.Convert.ToByte(GetValue(ordinal));
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) =>
            _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _reader.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) =>
            _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => _reader.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => (DateTime)Convert(_reader.GetValue(ordinal), typeof(DateTime));
        public override decimal GetDecimal(int ordinal) => System.Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => System.Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override float GetFloat(int ordinal) => System.Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int ordinal) => (Guid)Convert(_reader.GetValue(ordinal), typeof(Guid));
        public override short GetInt16(int ordinal) => System.Convert.ToInt16(GetValue(ordinal));
        public override int GetInt32(int ordinal) => System.Convert.ToInt32(GetValue(ordinal));
        public override long GetInt64(int ordinal) => System.Convert.ToInt64(GetValue(ordinal));
        public override string GetName(int ordinal) => _reader.GetName(ordinal);
        public override int GetOrdinal(string name) => _reader.GetOrdinal(name);
        public override string GetString(int ordinal) => System.Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override bool IsDBNull(int ordinal) => _reader.IsDBNull(ordinal);
        public override int FieldCount => _reader.FieldCount;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int RecordsAffected => _reader.RecordsAffected;
        public override bool HasRows => _reader.HasRows;
        public override bool IsClosed => _reader.IsClosed;
        public override int Depth => _reader.Depth;
        public override bool NextResult() => _reader.NextResult();
        public override bool Read() => _reader.Read();
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override System.Data.DataTable GetSchemaTable() => _reader.GetSchemaTable();
        public override void Close() => _reader.Close();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _reader.Dispose();
            base.Dispose(disposing);
        }
    }
}
