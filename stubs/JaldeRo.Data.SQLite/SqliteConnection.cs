// Stand-in for JaldeRo.Data.SQLite.SqliteConnection (the maker's SQLite provider), handing on to Microsoft.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using SQLitePCL;

namespace JaldeRo.Data.SQLite
{
    public enum SQLiteConfig
    {
        SingleThread = 1,
        MultiThread = 2,
        Serialized = 3,
    }

    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        private DbTransaction _transaction;

        [ModuleInitializer]
        internal static void Init()
        {
            SQLitePCL.Batteries_V2.Init();
            // The app calls sqlite3_* directly under its own library name; those calls go to the
            // same native SQLite this provider uses.
            AssemblyLoadContext.Default.ResolvingUnmanagedDll += (assembly, name) =>
                name.Contains("sqliteTS", StringComparison.OrdinalIgnoreCase)
                && NativeLibrary.TryLoad("e_sqlite3", typeof(raw).Assembly, null, out var handle)
                    ? handle
                    : IntPtr.Zero;
        }

        public SqliteConnection(string connectionString) : base(ToProviderConnectionString(connectionString))
        {
        }

        /// <summary>Keeps only what the provider knows (Data Source, Password, Read Only); no pooling.</summary>
        private static string ToProviderConnectionString(string connectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString ?? "" };
            var target = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder { Pooling = false };
            foreach (string key in source.Keys)
            {
                switch (key.ToLowerInvariant())
                {
                    case "data source":
                    case "datasource":
                        target.DataSource = source[key].ToString();
                        break;
                    case "read only":
                        if (bool.TryParse(source[key].ToString(), out bool readOnly) && readOnly)
                            target.Mode = Microsoft.Data.Sqlite.SqliteOpenMode.ReadOnly;
                        break;
                }
            }
            return target.ToString();
        }

        public static void CreateFile(string databaseFileName)
        {
            File.Create(databaseFileName).Dispose();
        }

        /// <summary>sqlite3_config; valid only while the library is shut down.</summary>
        public static int SetConfig(SQLiteConfig option)
        {
            return raw.sqlite3_config((int)option);
        }

        public override void Open()
        {
            base.Open();
            SqliteFunction.BindAll(this);
        }

        public new SqliteCommand CreateCommand()
        {
            return new SqliteCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand() => CreateCommand();

        public override Microsoft.Data.Sqlite.SqliteTransaction BeginTransaction(IsolationLevel isolationLevel, bool deferred)
        {
            var transaction = base.BeginTransaction(isolationLevel, deferred);
            _transaction = transaction;
            return transaction;
        }

        /// <summary>The open transaction; commands run on this connection take part in it.</summary>
        internal DbTransaction ActiveTransaction
        {
            get
            {
                if (_transaction != null && _transaction.Connection == null)
                    _transaction = null;
                return _transaction;
            }
        }
    }

    public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand
    {
        public SqliteCommand()
        {
        }

        public SqliteCommand(string commandText, SqliteConnection connection) : base(commandText, connection)
        {
        }

        /// <summary>
        /// The app shares one connection between its threads (serialized mode); the provider keeps a connection's
        /// commands in a list that is changed when a command joins or leaves it, so one thread does that at a time.
        /// </summary>
        private static readonly object CommandListLock = new object();

        public override Microsoft.Data.Sqlite.SqliteConnection Connection
        {
            get => base.Connection;
            set
            {
                lock (CommandListLock)
                    base.Connection = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (CommandListLock)
                base.Dispose(disposing);
        }

        /// <summary>Runs in the connection's open transaction, and outside a finished one.</summary>
        private void JoinTransaction()
        {
            if (Transaction != null && Transaction.Connection == null)
                Transaction = null;
            if (Transaction == null && Connection is SqliteConnection conn &&
                conn.ActiveTransaction is Microsoft.Data.Sqlite.SqliteTransaction tx)
            {
                Transaction = tx;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            JoinTransaction();
            return new SqliteTypedDataReader(base.ExecuteDbDataReader(behavior));
        }

        public override int ExecuteNonQuery()
        {
            JoinTransaction();
            return base.ExecuteNonQuery();
        }

        /// <summary>First column of the first row, typed like the reader's values; null without a row.</summary>
        public override object ExecuteScalar()
        {
            using (var reader = ExecuteDbDataReader(CommandBehavior.Default))
            {
                return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
            }
        }
    }

    public class SqliteParameter : Microsoft.Data.Sqlite.SqliteParameter
    {
        public SqliteParameter()
        {
        }

        public SqliteParameter(string name, object value) : base(name, value)
        {
        }

        public SqliteParameter(string name, DbType dbType)
        {
            ParameterName = name;
            DbType = dbType;
        }

        public SqliteParameter(string name, DbType dbType, int size) : this(name, dbType)
        {
            Size = size;
        }

        public SqliteParameter(string name, DbType dbType, string sourceColumn) : this(name, dbType)
        {
            SourceColumn = sourceColumn;
        }

        public SqliteParameter(string name, DbType dbType, int size, string sourceColumn) : this(name, dbType, size)
        {
            SourceColumn = sourceColumn;
        }
    }

    public class SqliteDataAdapter : DbDataAdapter
    {
        public SqliteDataAdapter(SqliteCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public new SqliteCommand SelectCommand
        {
            get => (SqliteCommand)base.SelectCommand;
            set => base.SelectCommand = value;
        }

        public new SqliteCommand InsertCommand
        {
            get => (SqliteCommand)base.InsertCommand;
            set => base.InsertCommand = value;
        }

        public new SqliteCommand UpdateCommand
        {
            get => (SqliteCommand)base.UpdateCommand;
            set => base.UpdateCommand = value;
        }

        public new SqliteCommand DeleteCommand
        {
            get => (SqliteCommand)base.DeleteCommand;
            set => base.DeleteCommand = value;
        }
    }
}
