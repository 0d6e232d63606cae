/*
 * Wraps a SQLite provider command behind IDbCommand so that code using the extended connection and
 * transaction wrappers can run it. Every property and execute call passes straight to the provider
 * command.
 */
using System.Data;
using System.Data.Common;

namespace DortaRia.Core.Sqlite
{
    /// <summary>
    /// Command of a SQLite provider as <see cref="IDbCommand"/>; connection and transaction are the
    /// extended wrappers, handed on to the provider as its own objects.
    /// </summary>
    public abstract class ExtendedSqliteCommandBase<TConnection, TCommand> : IDbCommand
        where TConnection : DbConnection
        where TCommand : DbCommand
    {
        private ExtendedSqliteConnectionBase<TConnection, TCommand> _connection;
        private IDbTransaction _transaction;

        /// <summary>
        /// Creates the provider command from the wrapped provider connection, so it starts out
        /// bound to it.
        /// </summary>
        protected ExtendedSqliteCommandBase(ExtendedSqliteConnectionBase<TConnection, TCommand> conn)
            : this(conn, (TCommand)conn.SqliteConnection.CreateCommand())
        {
        }

        protected ExtendedSqliteCommandBase(ExtendedSqliteConnectionBase<TConnection, TCommand> conn, TCommand cmd)
        {
            _connection = conn;
            SqliteCommand = cmd;
        }

        public TCommand SqliteCommand { get; }

        public IDbConnection Connection
        {
            get => _connection;
            set
            {
                // Only the extended wrapper is accepted, and another connection type throws on the
                // cast. Null also clears the provider command's connection.
                _connection = (ExtendedSqliteConnectionBase<TConnection, TCommand>)value;
                SqliteCommand.Connection = _connection?.SqliteConnection;
            }
        }

        public IDbTransaction Transaction
        {
            get => _transaction;
            set
            {
                _transaction = value;
                // An extended transaction is unwrapped to its provider transaction, and anything
                // else must already be a DbTransaction; null clears it. The getter returns the
                // object as it was set, not the unwrapped one.
                SqliteCommand.Transaction = value is ExtendedSqliteTransactionBase<TConnection, TCommand> extended
                    ? extended.Transaction
                    : (DbTransaction)value;
            }
        }

        public string CommandText
        {
            get => SqliteCommand.CommandText;
            set => SqliteCommand.CommandText = value;
        }

        public int CommandTimeout
        {
            get => SqliteCommand.CommandTimeout;
            set => SqliteCommand.CommandTimeout = value;
        }

        public CommandType CommandType
        {
            get => SqliteCommand.CommandType;
            set => SqliteCommand.CommandType = value;
        }

        public UpdateRowSource UpdatedRowSource
        {
            get => SqliteCommand.UpdatedRowSource;
            set => SqliteCommand.UpdatedRowSource = value;
        }

        public IDataParameterCollection Parameters => SqliteCommand.Parameters;

        public IDbDataParameter CreateParameter() => SqliteCommand.CreateParameter();

        public void Cancel() => SqliteCommand.Cancel();

        public void Prepare() => SqliteCommand.Prepare();

        public int ExecuteNonQuery() => SqliteCommand.ExecuteNonQuery();

        public IDataReader ExecuteReader() => SqliteCommand.ExecuteReader();

        public IDataReader ExecuteReader(CommandBehavior behavior) => SqliteCommand.ExecuteReader(behavior);

        public object ExecuteScalar() => SqliteCommand.ExecuteScalar();

        /// <summary>
        /// Disposes only the provider command; the connection and transaction are not disposed
        /// here.
        /// </summary>
        public void Dispose() => SqliteCommand.Dispose();
    }
}
