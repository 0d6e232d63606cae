/*
 * Holds the low-level SQLite operations that the factories and the maintenance class delegate to.
 * These are building connection strings, creating, encrypting, decrypting and vacuuming database
 * files, and setting the journal mode. It also exposes native calls into the bundled SQLite
 * library, which it uses to change the threading mode and to read version information.
 */
namespace DortaRia.Droid.Sqlite
{
    using System;
    using System.Data.Common;
    using System.Runtime.InteropServices;
    using JaldeRo.Data.SQLite;
    using JaldeRo.Data.SQLite.Utilities;

    internal static class SqliteHelper
    {
        private const string SQLITE_BINARY = "libsqliteTS.so";

        [DllImport(SQLITE_BINARY, EntryPoint = "sqlite3_shutdown")]
        internal static extern int sqlite3_shutdown();
        [DllImport(SQLITE_BINARY, EntryPoint = "sqlite3_initialize")]
        internal static extern int sqlite3_initialize(); 
        [DllImport(SQLITE_BINARY, EntryPoint = "sqlite3_libversion_number")]
        internal static extern int sqlite3_libversion_number();
        [DllImport(SQLITE_BINARY, EntryPoint = "sqlite3_sourceid")]
        internal static extern IntPtr sqlite3_sourceid();

        private static readonly string EncryptionLicense = "<ENCRYPTION_LICENSE>";
        private static readonly string EncryptionKey = "<ENCRYPTION_KEY>";

        public static string ConnectionString(string dbPath, string password)
        {
            string connection = string.Empty;

            connection = $"Data Source={dbPath};Version=3;";
            // The encryption component is appended only when EncryptionHelper reports that the
            // file at dbPath is encrypted. For example, a plain file gives "Data
            // Source=<dbPath>;Version=3;" with nothing after it.
            if (EncryptionHelper.DatabaseFileHasEncryption(dbPath))
            {
                connection += ConnectionStringHelper.BuildEncryptionConnectionStringComponent(EncryptionKey, EncryptionLicense);
            }
            return connection;
        }

        public static void CreateDatabase(string dbPath, string password, bool encrypt = false)
        {
            SqliteConnection.CreateFile(dbPath);

            // Only an encrypted database needs a connection. On it the license command runs first
            // and the rekey second, both on the same command. The connection is closed explicitly
            // and then disposed by the using block.
            if (encrypt)
            {
                // Create the database ddl script
                using (var conn = new SqliteConnection(ConnectionString(dbPath, password)))
                {
                    conn.Open();
                    using (SqliteCommand cmd = conn.CreateCommand())
                    {
                        EncryptionHelper.ExecuteLicense(cmd, EncryptionLicense);
                        EncryptionHelper.ExecuteRekey(cmd, EncryptionKey);
                    }
                    conn.Close();
                }
            }
        }

        public static bool IsDatabaseEncrypted(string databasePath)
        {
            return EncryptionHelper.DatabaseFileHasEncryption(databasePath);
        }

        public static void DecryptDataBase(SqliteConnection connection)
        {
            using (var cmd = connection.CreateCommand())
            {
                EncryptionHelper.ExecuteRekey(cmd, String.Empty);
            }
        }

        public static void EncryptDatabase(SqliteConnection connection, string key = null)
        {
            // A null key falls back to the built-in EncryptionKey, and the license is always the
            // built-in one.
            var keyToUse = key ?? EncryptionKey;
            EncryptionHelper.EncryptDatabase(connection, keyToUse, EncryptionLicense);
        }


        public static void CompressDatabase(string dbPath, string password)
        {
            using (var conn = new SqliteConnection(ConnectionString(dbPath, password)))
            using (var cmd = conn.CreateCommand())
            {
                conn.Open();
                // VACUUM rebuilds the database file. The using blocks dispose the command and the
                // connection even when it fails.
                cmd.CommandText = "VACUUM";
                cmd.ExecuteNonQuery();
            }
        }

        public static void ConfigureThreadingModeSerialized()
        {
            // sqlite threading modes must be done after shutdown and before the first initialization that we are doing
            sqlite3_shutdown();
            SqliteConnection.SetConfig(SQLiteConfig.Serialized);
            sqlite3_initialize();
        }

        public static int LibraryVersionNumber()
        {
            try
            {
                // Any failure of the native call, for example when the library cannot be loaded,
                // is reported as 0 instead of being thrown.
                return sqlite3_libversion_number();
            }
            catch
            {
                return 0;
            }
        }

        public static string FormattedLibraryVersionNumber()
        {
            var ver = LibraryVersionNumber();

            // This uses SQLite's numeric version layout of major*1000000 + minor*1000 + patch. For
            // example, 3039004 splits into 3, 039 and 004 and gives "3.39.4". A failed lookup
            // returning 0 gives "0.0.0".
            int major = ver / 1000000;
            int release = (ver / 1000) % 1000;
            int patch = ver % 1000;
            return $"{major}.{release}.{patch}";
        }

        public static string SourceID()
        {
            // This reads the native ANSI string that sqlite3_sourceid returns. It has no try
            // block, so a failure to load the library propagates to the caller.
            return Marshal.PtrToStringAnsi(sqlite3_sourceid());
        }

        public static void SetJournalMode(SqliteConnection conn)
        {
            try
            {
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    // Sets write-ahead logging on the given open connection. Any exception is
                    // caught and discarded, so the caller always continues.
                    cmd.CommandText = "PRAGMA journal_mode = WAL";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
