/*
 * Pairs a driver DbTransaction with the extended connection that began it, and leaves all
 * behaviour to the shared base.
 */
namespace DortaRia.Droid.Sqlite
{
    using System.Data.Common;
    using Core.Sqlite;

    public class ExtendedSqliteTransaction : ExtendedSqliteTransactionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand>
    {
        public ExtendedSqliteTransaction(DbTransaction transaction, ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> conn) : base(transaction, conn)
        {
        }
    }
}
