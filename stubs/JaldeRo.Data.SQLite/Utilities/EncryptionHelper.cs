// Stand-in for JaldeRo.Data.SQLite.Utilities (database encryption of the maker's SQLite provider).
// Encryption needs a licence; no valid licence exists here, so every encrypting step refuses and
// databases stay unencrypted.
using System;
using System.Data.Common;
using System.IO;
using System.Text;

namespace JaldeRo.Data.SQLite.Utilities
{
    public static class EncryptionHelper
    {
        private const string PlainHeader = "SQLite format 3\0";

        /// <summary>True when the file exists, has content and does not start with the plain SQLite header.</summary>
        public static bool DatabaseFileHasEncryption(string databasePath)
        {
            if (string.IsNullOrEmpty(databasePath) || !File.Exists(databasePath))
                return false;
            var header = new byte[PlainHeader.Length];
            using (var stream = File.OpenRead(databasePath))
            {
                int read = stream.Read(header, 0, header.Length);
                if (read == 0)
                    return false;
                return read < header.Length || Encoding.ASCII.GetString(header) != PlainHeader;
            }
        }

        public static void ExecuteLicense(DbCommand command, string license)
        {
            throw new NotSupportedException("SQLite encryption licence is not valid.");
        }

        /// <summary>Removing the key from a plain database changes nothing; any other rekey needs the licence.</summary>
        public static void ExecuteRekey(DbCommand command, string key)
        {
            string path = (command.Connection as Microsoft.Data.Sqlite.SqliteConnection)?.DataSource;
            if (string.IsNullOrEmpty(key) && !DatabaseFileHasEncryption(path))
                return;
            throw new NotSupportedException("SQLite encryption licence is not valid.");
        }

        public static void EncryptDatabase(SqliteConnection connection, string key, string license)
        {
            throw new NotSupportedException("SQLite encryption licence is not valid.");
        }
    }

    public static class ConnectionStringHelper
    {
        public static string BuildEncryptionConnectionStringComponent(string key, string license)
        {
            throw new NotSupportedException("SQLite encryption licence is not valid.");
        }
    }
}
