/*
 * Column description whose values are fixed once it is built. Every constructor ends in the (type,
 * size, darfNullSein) constructor. ConverterSQLtoType maps an SQL type to the CLR type used for
 * its values.
 */
using System;
using System.Data;

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// SQL type, size, nullability and default of one table column.
    /// </summary>
    public class ColDef
    {
        public SqlDbType Type { get; }
        public int Size { get; }
        public bool DarfNullSein { get; }
        public object DefaultValue { get; }

        /// <summary>
        /// Size 0, not nullable, no default.
        /// </summary>
        public ColDef(SqlDbType type) : this(type, 0, false)
        {
        }

        public ColDef(SqlDbType type, int size) : this(type, size, false)
        {
        }

        public ColDef(SqlDbType type, bool darfNullSein) : this(type, 0, darfNullSein)
        {
        }

        /// <summary>
        /// DefaultValue is set only by this constructor. Size is always 0 here, because no
        /// constructor takes both a size and a default.
        /// </summary>
        public ColDef(SqlDbType type, bool darfNullSein, object defaultValue) : this(type, 0, darfNullSein)
        {
            DefaultValue = defaultValue;
        }

        public ColDef(SqlDbType type, int size, bool darfNullSein)
        {
            Type = type;
            Size = size;
            DarfNullSein = darfNullSein;
        }

        public static Type ConverterSQLtoType(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.BigInt: return typeof(long);
                case SqlDbType.Int: return typeof(int);
                case SqlDbType.SmallInt: return typeof(short);
                case SqlDbType.TinyInt: return typeof(byte);
                case SqlDbType.Bit: return typeof(bool);
                case SqlDbType.Float: return typeof(double);
                case SqlDbType.Real: return typeof(float);
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return typeof(decimal);
                // All date-and-time types without an offset map to DateTime; DateTimeOffset is
                // kept separate.
                case SqlDbType.Date:
                case SqlDbType.DateTime:
                case SqlDbType.DateTime2:
                case SqlDbType.SmallDateTime: return typeof(DateTime);
                case SqlDbType.DateTimeOffset: return typeof(DateTimeOffset);
                case SqlDbType.UniqueIdentifier: return typeof(Guid);
                // Binary types map to byte[], and so does Timestamp.
                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp: return typeof(byte[]);
                // Any type not listed, for example NVarChar, Text or Xml, maps to string.
                default: return typeof(string);
            }
        }
    }
}
