/*
 * Adapts a provider DbConnection to IDbConnection. A derived class creates the provider connection
 * once, in the constructor, and the open, close, state and connection-string members pass straight
 * to it. Transactions and commands come from abstract factories that return the extended wrappers,
 * and the explicit interface members route the IDbConnection calls to those factories.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DortaRia.Core.Sqlite
{
    /// <summary>
    /// Connection of a SQLite provider as <see cref="IDbConnection"/>; commands and transactions it hands out
    /// are the provider's own, wrapped so that they know this connection.
    /// </summary>
    public abstract class ExtendedSqliteConnectionBase<TConnection, TCommand> : IDbConnection
        where TConnection : DbConnection
        where TCommand : DbCommand
    {
        protected TConnection Conn { get; }

        /// <summary>
        /// CreateConnection is a virtual call made from the base constructor, so it runs before the
        /// derived constructor body and must not depend on fields that body sets.
        /// </summary>
        protected ExtendedSqliteConnectionBase(string connectionString)
        {
            Conn = CreateConnection(connectionString);
        }

        protected abstract TConnection CreateConnection(string connectionString);

        public TConnection SqliteConnection => Conn;

        public abstract ExtendedSqliteTransactionBase<TConnection, TCommand> BeginTransaction();

        public abstract ExtendedSqliteTransactionBase<TConnection, TCommand> BeginTransaction(IsolationLevel il);

        public abstract ExtendedSqliteCommandBase<TConnection, TCommand> CreateCommand();

        /// <summary>
        /// The explicit members hand IDbConnection callers the extended wrappers, while direct
        /// callers get the more specific return types.
        /// </summary>
        IDbTransaction IDbConnection.BeginTransaction() => BeginTransaction();

        IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il) => BeginTransaction(il);

        IDbCommand IDbConnection.CreateCommand() => CreateCommand();

        public void Open() => Conn.Open();

        public void Close() => Conn.Close();

        public void ChangeDatabase(string databaseName) => Conn.ChangeDatabase(databaseName);

        public string ConnectionString
        {
            get => Conn.ConnectionString;
            set => Conn.ConnectionString = value;
        }

        public int ConnectionTimeout => Conn.ConnectionTimeout;

        public string Database => Conn.Database;

        public ConnectionState State => Conn.State;

        public void Dispose() => Conn.Dispose();
    }
}
