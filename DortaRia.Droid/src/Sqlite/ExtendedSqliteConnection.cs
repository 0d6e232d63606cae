/*
 * Wraps a JaldeRo SqliteConnection for Android. The base creates the driver connection through
 * CreateConnection, and the transactions and commands made here come back in the Android extended
 * types, tied to this wrapper.
 */
namespace DortaRia.Droid.Sqlite
{
    using System.Data;
    using Core.Sqlite;

    public class ExtendedSqliteConnection : ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand>
    {
        public ExtendedSqliteConnection(string connectionString) : base(connectionString) { }

        protected override JaldeRo.Data.SQLite.SqliteConnection CreateConnection(string connectionString)
        {
            return new JaldeRo.Data.SQLite.SqliteConnection(connectionString);
        }

        public override ExtendedSqliteTransactionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> BeginTransaction()
        {
            // The driver transaction is begun on the inner Conn and then wrapped together with
            // this wrapper, so the transaction stays linked to the extended connection. The
            // overload below does the same with an explicit isolation level.
            return new ExtendedSqliteTransaction(Conn.BeginTransaction(), this);
        }

        public override ExtendedSqliteTransactionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> BeginTransaction(IsolationLevel il)
        {
            return new ExtendedSqliteTransaction(Conn.BeginTransaction(il), this);
        }

        public override ExtendedSqliteCommandBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> CreateCommand()
        {
            // A new command gets this wrapper, not the inner driver connection, so it goes through
            // the same extended layer.
            return new ExtendedSqliteCommand(this);
        }
    }
}
