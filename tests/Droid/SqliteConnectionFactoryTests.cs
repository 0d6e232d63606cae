/*
 * Opens SQLite database files through the app's connection factory, inside a temporary folder that
 * each test gets fresh and loses again on Dispose. The first connection has journal mode and
 * functions switched on; it creates a table, inserts a parameterised row and calls the registered
 * TOUPPER. A second connection with default options then reads the row back from the file. A file
 * the factory will not open must throw NotSupportedException instead of giving a connection.
 */
using System.Data;
using DortaRia.Droid.Sqlite;
using Xunit;

namespace DortaRia.Tests.Droid;

/// <summary>The app's SQLite connection factory (registered for IDbConnectionFactory) on a database file.</summary>
public sealed class SqliteConnectionFactoryTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test works in its own folder.
    /// </summary>
    private readonly string mFolder = Directory.CreateTempSubdirectory("droid-sqlite").FullName;

    /// <summary>
    /// The recursive delete also removes the -wal and -shm files that WAL mode keeps beside the
    /// database.
    /// </summary>
    public void Dispose() => Directory.Delete(mFolder, true);

    private static object Scalar(IDbConnection conn, string sql)
    {
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        return cmd.ExecuteScalar();
    }

    [Fact]
    public void OpensWritesAndReadsADatabaseFile()
    {
        string dbPath = Path.Combine(mFolder, "fv.db");
        var factory = new SqliteConnectionFactory();
        var parameters = new SqliteParameterFactory();

        using (var conn = factory.Create(dbPath, "", setJournalMode: true, registerFunctions: true))
        {
            Assert.Equal(ConnectionState.Open, conn.State);
            Assert.Equal("wal", Scalar(conn, "PRAGMA journal_mode"));

            using var cmd = conn.CreateCommand();
            cmd.CommandText = "CREATE TABLE kunde (id INTEGER PRIMARY KEY, name TEXT)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO kunde (id, name) VALUES (@id, @name)";
            cmd.Parameters.Add(parameters.Create("@id", 1));
            cmd.Parameters.Add(parameters.Create("@name", "Bäckerei Huber"));
            Assert.Equal(1, cmd.ExecuteNonQuery());

            // TOUPPER is the app's own SQL function, registered by the factory.
            Assert.Equal("BÄCKEREI HUBER", Scalar(conn, "SELECT TOUPPER(name) FROM kunde WHERE id = 1"));
        }

        // This connection is opened only after the first one is disposed, so the row must have
        // reached the file itself.
        using (var conn = factory.Create(dbPath, ""))
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "SELECT id, name FROM kunde";
            using var reader = cmd.ExecuteReader();
            Assert.True(reader.Read());
            // An INTEGER column comes back as a 64-bit value, hence 1L.
            Assert.Equal(1L, reader.GetInt64(0));
            Assert.Equal("Bäckerei Huber", reader.GetString(1));
            Assert.False(reader.Read());
        }
    }

    [Fact]
    public void EncryptedFileNeedsTheLicenceWhichIsNotThere()
    {
        string dbPath = Path.Combine(mFolder, "encrypted.db");
        File.WriteAllBytes(dbPath, Enumerable.Range(0, 4096).Select(i => (byte)(i * 7)).ToArray());

        Assert.Throws<NotSupportedException>(() => new SqliteConnectionFactory().Create(dbPath, ""));
    }
}
