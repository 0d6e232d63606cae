/*
 * Opens an extended SQLite connection, running the optional setup steps in a fixed order.
 */
namespace DortaRia.Droid.Sqlite
{
    using System.Data;
    using Core.FVDB.SQL;
    using Core.Sqlite;
    using JaldeRo.Data.SQLite;

    public class SqliteConnectionFactory : IDbConnectionFactory
    {
        public IDbConnection Create(string dbPath, string password, bool setThreadingMode = false, bool setJournalMode = false, bool registerFunctions = false)
        {
            // The threading mode must be set before any connection is created, because
            // SqliteHelper shuts down and reinitializes the native library to change it.
            if (setThreadingMode) SqliteHelper.ConfigureThreadingModeSerialized();
            
            if (registerFunctions) SqliteFunction.RegisterFunction(typeof(TOUPPER));
            
            var extendedSqliteConnection = new ExtendedSqliteConnection(SqliteHelper.ConnectionString(dbPath, password));
            extendedSqliteConnection.Open();
            
            // The journal mode needs an open connection, so it is set after Open. The caller owns
            // the open connection that is returned.
            if (setJournalMode) SqliteHelper.SetJournalMode(extendedSqliteConnection.SqliteConnection);

            return extendedSqliteConnection;
        }
    }
}
