/*
 * Implements IDbMaintenance by delegating to SqliteHelper. The connection-based operations first
 * unwrap an ExtendedSqliteConnection to its driver connection, because the helper works on JaldeRo
 * SqliteConnection objects.
 */
namespace DortaRia.Droid.Sqlite
{
    using System.Data;
    using Core.FVDB.SQL;

    public class SqliteMaintenance : IDbMaintenance
    {
        public void CreateDatabase(string dbPath, string password, bool encrypt = false)
        {
            SqliteHelper.CreateDatabase(dbPath, password, encrypt);
        }

        public bool IsDatabaseEncrypted(string databasePath)
        {
            return SqliteHelper.IsDatabaseEncrypted(databasePath);
        }

        public void DecryptDataBase(IDbConnection connection)
        {
            // An extended wrapper is replaced by its inner driver connection. A connection that is
            // neither the wrapper nor a JaldeRo SqliteConnection makes the following cast throw an
            // InvalidCastException. EncryptDatabase below unwraps the same way.
            if (connection is ExtendedSqliteConnection extendedConnection)
            {
                connection = extendedConnection.SqliteConnection;
            }

            SqliteHelper.DecryptDataBase((JaldeRo.Data.SQLite.SqliteConnection)connection);
        }

        public void EncryptDatabase(IDbConnection connection, string key = null)
        {
            if (connection is ExtendedSqliteConnection extendedConnection)
            {
                connection = extendedConnection.SqliteConnection;
            }

            SqliteHelper.EncryptDatabase((JaldeRo.Data.SQLite.SqliteConnection)connection, key);
        }

        public void CompressDatabase(string dbPath, string password)
        {
            SqliteHelper.CompressDatabase(dbPath, password);
        }

        public string FormattedLibraryVersionNumber()
        {
            return SqliteHelper.FormattedLibraryVersionNumber();
        }
    }
}
