/*
 * Adapts a provider DbDataAdapter to IExtendedDbDataAdapter. The constructor fixes the extended
 * connection, taken either from the given command or passed in with a command text, and builds the
 * provider adapter through CreateDataAdapter. The command setters unwrap extended commands to the
 * provider command before storing them. The command getters build fresh extended commands on the
 * stored connection instead of returning the assigned object. Fill, schema, mapping and Update
 * calls pass straight to the provider adapter.
 */
using System.Data;
using System.Data.Common;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.Sqlite
{
    /// <summary>
    /// Data adapter of a SQLite provider; its commands are handed out as extended commands on the
    /// connection of the select command.
    /// </summary>
    public abstract class ExtendedSqliteDataAdapterBase<TAdapter, TConnection, TCommand> : IExtendedDbDataAdapter
        where TAdapter : DbDataAdapter
        where TConnection : DbConnection
        where TCommand : DbCommand
    {
        /// <summary>
        /// The extended connection that the command getters hand to the CreateExtended factories;
        /// it is set once, in the constructor.
        /// </summary>
        private readonly ExtendedSqliteConnectionBase<TConnection, TCommand> _connection;

        protected TAdapter DataAdapter { get; }

        protected ExtendedSqliteDataAdapterBase(ExtendedSqliteCommandBase<TConnection, TCommand> cmd)
        {
            // The cast requires the command's Connection to be an extended connection with the
            // same type arguments; a connection of another type throws an InvalidCastException
            // here.
            _connection = (ExtendedSqliteConnectionBase<TConnection, TCommand>)cmd.Connection;
            DataAdapter = CreateDataAdapter(cmd);
        }

        protected ExtendedSqliteDataAdapterBase(string cmdText, ExtendedSqliteConnectionBase<TConnection, TCommand> conn)
        {
            _connection = conn;
            // The select command is created through the given connection's CreateCommand, so it is
            // already an extended command when CreateDataAdapter receives it.
            var cmd = conn.CreateCommand();
            cmd.CommandText = cmdText;
            DataAdapter = CreateDataAdapter(cmd);
        }

        protected abstract TAdapter CreateDataAdapter(ExtendedSqliteCommandBase<TConnection, TCommand> command);
        protected abstract ExtendedSqliteCommandBase<TConnection, TCommand> CreateExtendedDeleteCommand(ExtendedSqliteConnectionBase<TConnection, TCommand> con);
        protected abstract ExtendedSqliteCommandBase<TConnection, TCommand> CreateExtendedInsertCommand(ExtendedSqliteConnectionBase<TConnection, TCommand> con);
        protected abstract ExtendedSqliteCommandBase<TConnection, TCommand> CreateExtendedSelectCommand(ExtendedSqliteConnectionBase<TConnection, TCommand> con);
        protected abstract ExtendedSqliteCommandBase<TConnection, TCommand> CreateExtendedUpdateCommand(ExtendedSqliteConnectionBase<TConnection, TCommand> con);

        /// <summary>
        /// An extended command yields its wrapped provider command, and anything else must already
        /// be a TCommand or the cast throws. A null value passes the cast and clears the adapter's
        /// command.
        /// </summary>
        private static TCommand Unwrap(IDbCommand command) =>
            command is ExtendedSqliteCommandBase<TConnection, TCommand> extended ? extended.SqliteCommand : (TCommand)command;

        public IDbCommand SelectCommand
        {
            // Only tests whether the provider adapter holds a select command. The result is a new
            // object from CreateExtendedSelectCommand on every read, so two reads never return the
            // same instance.
            get => DataAdapter.SelectCommand == null ? null : CreateExtendedSelectCommand(_connection);
            set => DataAdapter.SelectCommand = Unwrap(value);
        }

        public IDbCommand InsertCommand
        {
            get => DataAdapter.InsertCommand == null ? null : CreateExtendedInsertCommand(_connection);
            set => DataAdapter.InsertCommand = Unwrap(value);
        }

        public IDbCommand UpdateCommand
        {
            get => DataAdapter.UpdateCommand == null ? null : CreateExtendedUpdateCommand(_connection);
            set => DataAdapter.UpdateCommand = Unwrap(value);
        }

        public IDbCommand DeleteCommand
        {
            get => DataAdapter.DeleteCommand == null ? null : CreateExtendedDeleteCommand(_connection);
            set => DataAdapter.DeleteCommand = Unwrap(value);
        }

        public MissingMappingAction MissingMappingAction
        {
            get => DataAdapter.MissingMappingAction;
            set => DataAdapter.MissingMappingAction = value;
        }

        public MissingSchemaAction MissingSchemaAction
        {
            get => DataAdapter.MissingSchemaAction;
            set => DataAdapter.MissingSchemaAction = value;
        }

        public ITableMappingCollection TableMappings => DataAdapter.TableMappings;

        public int Fill(DataSet dataSet) => DataAdapter.Fill(dataSet);

        public int Fill(DataTable table) => DataAdapter.Fill(table);

        public int Fill(DataSet dataSet, string srcTable) => DataAdapter.Fill(dataSet, srcTable);

        public DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType) => DataAdapter.FillSchema(dataSet, schemaType);

        public DataTable FillSchema(DataTable table, SchemaType schemaType) => DataAdapter.FillSchema(table, schemaType);

        public IDataParameter[] GetFillParameters() => DataAdapter.GetFillParameters();

        public int Update(DataSet dataSet) => DataAdapter.Update(dataSet);

        public int Update(DataTable table) => DataAdapter.Update(table);

        public void Dispose() => DataAdapter.Dispose();
    }
}
