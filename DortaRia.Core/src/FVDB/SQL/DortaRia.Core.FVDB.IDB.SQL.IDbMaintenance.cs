using System.Data;

namespace DortaRia.Core.FVDB.SQL
{
    /// <summary>
    /// Interface for some DB maintenance things in sqlite
    /// </summary>
    public interface IDbMaintenance
    {
        /// <summary>
        /// Creates a database with the given file path and password.
        /// </summary>
        /// <param name="dbPath">Where to store the database.</param>
        /// <param name="password">The password.</param>
        /// <param name="encrypt">If the database should be encrypted.</param>
        void CreateDatabase(string dbPath, string password, bool encrypt = false);
        
        /// <summary>
        /// Determine if the database is encrypted.
        /// </summary>
        /// <param name="databasePath">Path to the database file</param>
        /// <returns>true if the database is encrypted.</returns>
        bool IsDatabaseEncrypted(string databasePath);

        /// <summary>
        /// Decrypts a sqlite database by making an unencrypted copy.
        /// </summary>
        /// <param name="connection">The connection to the database.</param>
        void DecryptDataBase(IDbConnection connection);
        
        /// <summary>
        /// Makes an encrypted copy of a sqlite database file.
        /// </summary>
        void EncryptDatabase(IDbConnection connection, string key = null);

        /// <summary>
        /// Compact a sqlite database
        /// </summary>
        void CompressDatabase(string dbPath, string password);

        /// <summary>
        /// Returns the SQLite library version in backend. In format XXX.XXX.XXX
        /// </summary>
        /// <returns>SQLite library version</returns>
        string FormattedLibraryVersionNumber();
    }
}
