/*
 * Static front classes that look up the platform implementation registered with UI.Resolve on
 * every call and pass the arguments on. They cover opening connections, creating parameters and
 * maintaining database files. No resolved instance is cached, so a changed registration takes
 * effect on the next call. SqlDbTypeExtensions maps SQL Server column types to DbType.
 */
using System;
using System.Data;
using System.Data.Common;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.FVDB.SQL
{
    /// <summary>Opens database connections through the registered <see cref="IDbConnectionFactory"/>.</summary>
    public static class DbConnectionFactory
    {
        /// <summary>
        /// The threading, journal and function flags are passed on unchanged; what they do rests
        /// with the registered factory.
        /// </summary>
        public static IDbConnection Create(string dbPath, string password, bool setThreadingMode = false,
            bool setJournalMode = false, bool registerFunctions = false) =>
            UI.Resolve<IDbConnectionFactory>().Create(dbPath, password, setThreadingMode, setJournalMode, registerFunctions);
    }

    /// <summary>Creates parameters through the registered <see cref="IDbParameterFactory"/>.</summary>
    public static class DbParameterFactory
    {
        /// <summary>
        /// Resolved anew for each parameter that is created.
        /// </summary>
        private static IDbParameterFactory Factory => UI.Resolve<IDbParameterFactory>();

        /// <summary>
        /// A null value is replaced by DBNull.Value, so the parameter binds as SQL NULL.
        /// </summary>
        public static DbParameter Create(string name, object value) => Factory.Create(name, value ?? DBNull.Value);

        public static DbParameter Create(string name, DbType dataType) => Factory.Create(name, dataType);

        public static DbParameter Create(string name, SqlDbType dataType) => Factory.Create(name, dataType);

        public static DbParameter Create(string name, SqlDbType dataType, int size) => Factory.Create(name, dataType, size);

        /// <summary>The command's parameter at this position.</summary>
        public static DbParameter GetParameter(IDbCommand command, int index) => (DbParameter)command.Parameters[index];
    }

    /// <summary>Database file maintenance through the registered <see cref="IDbMaintenance"/>.</summary>
    public static class DbMaintenance
    {
        private static IDbMaintenance Maintenance => UI.Resolve<IDbMaintenance>();

        public static void CompressDatabase(string dbPath, string password) => Maintenance.CompressDatabase(dbPath, password);

        public static void CreateDatabase(string dbPath, string password, bool encrypt = false) =>
            Maintenance.CreateDatabase(dbPath, password, encrypt);

        public static bool IsDatabaseEncrypted(string dbPath) => Maintenance.IsDatabaseEncrypted(dbPath);
    }

    public static class SqlDbTypeExtensions
    {
        /// <summary>The <see cref="DbType"/> a provider binds for a SQL Server column type.</summary>
        public static DbType ConvertToDbType(this SqlDbType type)
        {
            // Types that share a meaning map to one DbType: Money and SmallMoney give Currency,
            // and Binary, VarBinary, Image and Timestamp give Binary. NVarChar, NText and every
            // type not listed fall back to String.
            switch (type)
            {
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.Bit: return DbType.Boolean;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.Decimal: return DbType.Decimal;
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return DbType.Currency;
                case SqlDbType.Date: return DbType.Date;
                case SqlDbType.Time: return DbType.Time;
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime: return DbType.DateTime;
                case SqlDbType.DateTime2: return DbType.DateTime2;
                case SqlDbType.DateTimeOffset: return DbType.DateTimeOffset;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp: return DbType.Binary;
                case SqlDbType.Char: return DbType.AnsiStringFixedLength;
                case SqlDbType.NChar: return DbType.StringFixedLength;
                case SqlDbType.VarChar:
                case SqlDbType.Text: return DbType.AnsiString;
                case SqlDbType.Xml: return DbType.Xml;
                case SqlDbType.Variant: return DbType.Object;
                default: return DbType.String;
            }
        }
    }
}
