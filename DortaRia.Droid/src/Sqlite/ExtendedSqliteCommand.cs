/*
 * Binds the shared extended command wrapper to the JaldeRo SQLite connection and command types,
 * and both constructors pass straight to the base.
 */
namespace DortaRia.Droid.Sqlite
{
    using Core.Sqlite;

    public class ExtendedSqliteCommand : ExtendedSqliteCommandBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand>
    {
        public ExtendedSqliteCommand(ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> conn) : base(conn)
        {
        }

        /// <summary>
        /// Wraps an existing driver command, as the data adapter does for its select, insert,
        /// update and delete commands.
        /// </summary>
        public ExtendedSqliteCommand(ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> conn, JaldeRo.Data.SQLite.SqliteCommand cmd) : base(conn, cmd)
        {
        }
    }
}
