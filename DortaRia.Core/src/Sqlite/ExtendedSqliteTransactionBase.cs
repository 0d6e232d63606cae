/*
 * Wraps a provider DbTransaction together with the extended connection that began it, so that
 * Connection reports the wrapper rather than the provider connection. Isolation level, Commit,
 * Rollback and Dispose pass straight to the provider transaction, which stays reachable through
 * Transaction.
 */
using System.Data;
using System.Data.Common;

namespace DortaRia.Core.Sqlite
{
    /// <summary>
    /// Transaction of a SQLite provider whose <see cref="Connection"/> is the extended connection that began it.
    /// </summary>
    public abstract class ExtendedSqliteTransactionBase<TConnection, TCommand> : IDbTransaction
        where TConnection : DbConnection
        where TCommand : DbCommand
    {
        private readonly ExtendedSqliteConnectionBase<TConnection, TCommand> _connection;

        protected ExtendedSqliteTransactionBase(DbTransaction transaction, ExtendedSqliteConnectionBase<TConnection, TCommand> conn)
        {
            Transaction = transaction;
            _connection = conn;
        }

        public DbTransaction Transaction { get; }

        public IDbConnection Connection => _connection;

        public IsolationLevel IsolationLevel => Transaction.IsolationLevel;

        public void Commit() => Transaction.Commit();

        public void Rollback() => Transaction.Rollback();

        public void Dispose() => Transaction.Dispose();
    }
}
