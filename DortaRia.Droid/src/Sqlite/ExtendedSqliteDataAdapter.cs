/*
 * Adapts the shared extended data adapter to the JaldeRo driver. The base asks CreateDataAdapter
 * for the driver adapter it works through. It then asks the four CreateExtended*Command methods to
 * turn that adapter's own select, insert, update and delete commands into extended commands on a
 * given connection. The driver adapter stays the one source of those commands.
 */
namespace DortaRia.Droid.Sqlite
{
    using Core.Sqlite;

    public class ExtendedSqliteDataAdapter : ExtendedSqliteDataAdapterBase<JaldeRo.Data.SQLite.SqliteDataAdapter, JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand>
    {
        public ExtendedSqliteDataAdapter(ExtendedSqliteCommandBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> cmd) : base(cmd)
        {
        }

        public ExtendedSqliteDataAdapter(string cmdText, ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> conn) : base(cmdText, conn)
        {
        }

        protected override JaldeRo.Data.SQLite.SqliteDataAdapter CreateDataAdapter(ExtendedSqliteCommandBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> command)
        {
            // The driver adapter is built from the wrapped command's inner SqliteCommand, so it
            // runs against the driver objects directly.
            return new JaldeRo.Data.SQLite.SqliteDataAdapter(command.SqliteCommand);
        }

        protected override ExtendedSqliteCommandBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> CreateExtendedDeleteCommand(ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> con)
        {
            // Each CreateExtended* method wraps whatever command the inner DataAdapter currently
            // holds for that operation. The wrapper is a new ExtendedSqliteCommand bound to con,
            // so changes made through it reach the adapter's own command object.
            return new ExtendedSqliteCommand(con, DataAdapter.DeleteCommand);
        }

        protected override ExtendedSqliteCommandBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> CreateExtendedInsertCommand(ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> con)
        {
            return new ExtendedSqliteCommand(con, DataAdapter.InsertCommand);
        }

        protected override ExtendedSqliteCommandBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> CreateExtendedSelectCommand(ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> con)
        {
            return new ExtendedSqliteCommand(con, DataAdapter.SelectCommand);
        }

        protected override ExtendedSqliteCommandBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> CreateExtendedUpdateCommand(ExtendedSqliteConnectionBase<JaldeRo.Data.SQLite.SqliteConnection, JaldeRo.Data.SQLite.SqliteCommand> con)
        {
            return new ExtendedSqliteCommand(con, DataAdapter.UpdateCommand);
        }
    }
}
