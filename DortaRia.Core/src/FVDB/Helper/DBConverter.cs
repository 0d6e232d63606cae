/*
 * Converts between .NET values and the text and number forms the database stores. Instance methods
 * format and parse dates with the fixed pattern and numbers with invariant culture.
 * ConvertValueForSqlParameter maps a value to the form that gets bound, and
 * CheckCorrectnessOfValueType rejects a value that does not fit a declared DbType.
 */
using System;
using System.Data;
using System.Globalization;
using DortaRia.Core.DB;

namespace DortaRia.Core.FVDB.Helper
{
    /// <summary>
    /// Converts values between .NET and the database: dates are stored as text
    /// "yyyy-MM-dd HH:mm:ss" (as datetime('now','localtime') writes them), numbers with invariant
    /// culture, decimals as floating point, flags and enums as integers.
    /// </summary>
    public class DBConverter
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>Date as SQL literal, e.g. '2024-05-01 13:00:00'.</summary>
        public string GetDBDateStr(DateTime date) => "'" + GetDBDateStrNoConvert(date) + "'";

        public string GetDBDateStrNoConvert(DateTime date) => date.ToString(DateFormat, CultureInfo.InvariantCulture);

        /// <summary>
        /// The exact pattern is tried first. Any other text falls back to a general invariant
        /// parse, which also reads forms such as a 'T' between date and time or a time without
        /// seconds. Text that neither reads throws FormatException, and null throws
        /// ArgumentNullException.
        /// </summary>
        public DateTime GetDBDateTimeFromStr(string value) =>
            DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date
                : DateTime.Parse(value, CultureInfo.InvariantCulture);

        public DateTime GetDBDateTimeFromObj(object value) =>
            value is DateTime date ? date : GetDBDateTimeFromStr(Convert.ToString(value, CultureInfo.InvariantCulture));

        /// <summary>
        /// Null or empty text gives 0. NumberStyles.Any accepts signs, exponents, currency symbols
        /// and the invariant group separator, so "1,234.5" gives 1234.5.
        /// </summary>
        public decimal GetDecimal(string value) =>
            string.IsNullOrEmpty(value) ? 0m : decimal.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture);

        public string FormatStr(decimal value) => value.ToString(CultureInfo.InvariantCulture);

        /// <summary>The value as a provider binds it for a parameter.</summary>
        public static object ConvertValueForSqlParameter(object value)
        {
            switch (value)
            {
                case null:
                    return DBNull.Value;
                case DateTime date:
                    return date.ToString(DateFormat, CultureInfo.InvariantCulture);
                case decimal dec:
                    // Decimals are bound as double, matching the floating-point storage.
                    return (double)dec;
                case bool flag:
                    // true binds as 1 and false as 0.
                    return flag ? 1 : 0;
                case Enum e:
                    // An enum binds as its underlying integer widened to long, so a member with
                    // value 3 binds as 3.
                    return Convert.ToInt64(e);
                case Guid guid:
                    return guid.ToString();
                default:
                    return value;
            }
        }

        /// <summary>Reports a value that does not fit the parameter's type.</summary>
        public static void CheckCorrectnessOfValueType(string parameterName, DbType dbType, object value)
        {
            // Null and DBNull fit every type.
            if (value == null || value == DBNull.Value)
                return;
            bool fits;
            switch (dbType)
            {
                case DbType.Int16:
                case DbType.Int32:
                case DbType.Int64:
                case DbType.Byte:
                    // Integer types also accept bool and any enum, so a bool for an Int32
                    // parameter passes. ulong is not in the list and is rejected.
                    fits = value is sbyte || value is byte || value is short || value is ushort || value is int ||
                           value is uint || value is long || value is Enum || value is bool;
                    break;
                case DbType.Double:
                case DbType.Single:
                case DbType.Decimal:
                case DbType.Currency:
                    // Floating types accept any IConvertible except text and dates, so integers,
                    // bools and chars pass.
                    fits = value is IConvertible && !(value is string) && !(value is DateTime);
                    break;
                case DbType.DateTime:
                case DbType.DateTime2:
                case DbType.Date:
                    fits = value is DateTime;
                    break;
                case DbType.Boolean:
                    fits = value is bool || value is byte || value is int;
                    break;
                default:
                    // Every other DbType, such as text, binary or Guid, accepts any value.
                    fits = true;
                    break;
            }

            if (!fits)
            {
                throw new ArgumentException($"Value {value} of type {value.GetType().Name} does not fit {parameterName} ({dbType}).");
            }
        }
    }
}
