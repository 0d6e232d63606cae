/*
 * Keeps a registry of table definitions keyed by table enum, plus two lookups: one from a column
 * enum's type to its table definition, and one from an alias enum type to a registered definition.
 * These registrations drive the generated CREATE TABLE text, column type lookup and column
 * listing. AddTableDef must run for a table before CreateTable, GetTableDef or GetAllColumns use
 * it, and before AddTableAlias can map to it. An alias added before its table is defined is
 * ignored. Select objects are also handed out here, built from either a connection or an existing
 * command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.Utils;

namespace DortaRia.Core.FVDB.SQL
{
    public class SQLCommandBuilder
    {
        /// <summary>
        /// Pairs column definitions keyed by column enum with the primary key columns; the
        /// constructor stores the caller's dictionary and list references as they are.
        /// </summary>
        public class TableDef
        {
            public Dictionary<Enum, ColDef> colTypes;
            public List<Enum> primKeys;

            public TableDef(Dictionary<Enum, ColDef> aColTypes, List<Enum> aPrimKeys)
            {
                this.colTypes = aColTypes;
                this.primKeys = aPrimKeys;
            }
        }

        readonly Dictionary<DBTables, TableDef> tableDefinition;
        /// <summary>
        /// Filled by AddTableDef from each column's enum type, so GetColumnType can find a
        /// definition from a column value alone.
        /// </summary>
        readonly Dictionary<Type, TableDef> columnEnumTypeToTableDef;

        /// <summary>
        /// Maps a different enum type onto a registered definition; its values are matched to real
        /// columns by name in GetColumnType.
        /// </summary>
        private readonly Dictionary<Type, TableDef> aliasTables;

        public SQLCommandBuilder()
        {
            tableDefinition = new Dictionary<DBTables, TableDef>();
            columnEnumTypeToTableDef = new Dictionary<Type, TableDef>();
            aliasTables = new Dictionary<Type, TableDef>();
        }

        /// <summary>
        /// The first alias registered for a type wins, and nothing is stored when the table has no
        /// definition yet.
        /// </summary>
        public void AddTableAlias(Type type, DBTables table)
        {
            if (!aliasTables.ContainsKey(type))
            {
                if (tableDefinition.TryGetValue(table, out var def))
                {
                    aliasTables[type] = def;
                }
            }
        }

        /// <summary>
        /// Re-adding a table replaces its definition. Every column key's enum type is pointed at
        /// the new definition, so if two tables share a column enum type, the later table wins the
        /// type lookup. An empty column dictionary registers no type mapping.
        /// </summary>
        public void AddTableDef(DBTables aTableName, Dictionary<Enum, ColDef> aTableDef, List<Enum> aPrimKeys)
        {
            var newTableDef = new TableDef(aTableDef, aPrimKeys);
            tableDefinition[aTableName] = newTableDef;

            if (aTableDef.Count > 0)
            {
                foreach (var c in aTableDef.Keys)
                {
                    columnEnumTypeToTableDef[c.GetType()] = newTableDef;
                }
            }
        }

        public TableDef GetTableDef(DBTables table)
        {
            return tableDefinition[table];
        }

        [LocalizationRequired(false)]
        private string CreateTableCreateString(DBTables aTableName, Enum[] columnsToCreate)
        {
            // CREATE TABLE generation depends entirely on a registered definition.
            if (!tableDefinition.ContainsKey(aTableName))
            {
                throw new InvalidOperationException(
                        $"Missing call of {nameof(AddTableDef)} for table {aTableName}");
            }

            var tableDef = tableDefinition[aTableName];

            // Find your primKey then create primKey + statements
            var selectedPrimKeys = columnsToCreate == null
                    ? tableDef.primKeys
                    : tableDef.primKeys?.Where(c => columnsToCreate.Contains(c)).ToList();

            // Exactly one selected key is marked inline on its column, more than one becomes a
            // table constraint, and none adds no key. Example: keys [A,B] with columnsToCreate
            // [A,C] selects [A], so A gets an inline PRIMARY KEY.
            Enum primKey = selectedPrimKeys?.Count == 1 ? selectedPrimKeys[0] : null;

            var sb = new StringBuilder();

            sb.Append("CREATE TABLE ").Append(aTableName).Append("(");

            // A null array means all defined columns. A passed array is cloned so the sort below
            // leaves the caller's order alone.
            columnsToCreate = columnsToCreate == null ? tableDef.colTypes.Keys.ToArray() : (Enum[])columnsToCreate.Clone();

            // Sorting by enum value puts duplicates next to each other for the check below, and it
            // also fixes the column order in the output.
            Array.Sort(columnsToCreate);

            for (int i = 0; i < columnsToCreate.Length; ++i)
            {
                var columnEnum = columnsToCreate[i];
                var id = Convert.ToInt32(columnEnum);
                // The id bound is the column count of the table, so a table with three
                // columns accepts column ids 0..2 only.
                if (id < 0 || id >= tableDef.colTypes.Count)
                {
                    throw new IndexOutOfRangeException($"{nameof(CreateTableCreateString)}: {aTableName}.{columnEnum} "
                                                       + $"should be in 0..{tableDef.colTypes.Count - 1}, but is {id}");
                }

                // After sorting, [B,A,B] becomes [A,B,B], and the third entry matches its
                // neighbour, so the call throws.
                if (i > 0 && Equals(columnEnum, columnsToCreate[i - 1]))
                {
                    throw new DuplicateNameException(
                        $"{nameof(CreateTableCreateString)}: duplicate {aTableName}.{columnEnum}");
                }
            }

            for (var i = 0; i < columnsToCreate.Length; i++)
            {
                var columnEnum = columnsToCreate[i];

                // A column id inside the range but absent from the dictionary throws
                // KeyNotFoundException here.
                var colDef = tableDef.colTypes[columnEnum];
                // The column name is the enum name and the SQL type text is the SqlDbType name.
                sb.Append(columnEnum).Append(" ").Append(colDef.Type);
                // Only these five types get a size suffix, such as NVarChar(20).
                switch (colDef.Type)
                {
                    case SqlDbType.Char:
                    case SqlDbType.NChar:
                    case SqlDbType.NVarChar:
                    case SqlDbType.VarBinary:
                    case SqlDbType.VarChar:
                        sb.Append("(").Append(colDef.Size).Append(")");
                        break;
                }

                if (colDef.DarfNullSein)
                {
                    sb.Append(" NULL");
                }
                else
                {
                    sb.Append(" NOT NULL");
                }

                // Non-Bit and non-DateTime defaults are appended through their string form without
                // quoting, so a text default must already carry its quotes.
                if (colDef.DefaultValue != null)
                {
                    sb.Append(" DEFAULT(");

                    if (colDef.Type == SqlDbType.Bit)
                    {
                        // Unboxing to bool throws InvalidCastException when a Bit column's default
                        // is not a bool.
                        if ((bool)colDef.DefaultValue)
                        {
                            sb.Append("1");
                        }
                        else
                        {
                            sb.Append("0");
                        }
                    }
                    else if (colDef.Type == SqlDbType.DateTime && colDef.DefaultValue is DateTime dateTime)
                    {
                        sb.Append(new DBConverter().GetDBDateStr(dateTime));

                    }
                    else
                    {
                        sb.Append(colDef.DefaultValue);
                    }

                    sb.Append(")");
                }

                // When there is no single key, primKey is null and this never matches.
                if (columnEnum.Equals(primKey))
                {
                    sb.Append(" PRIMARY KEY");
                }

                // Every column ends with a comma. With a key constraint, that last comma separates
                // it from CONSTRAINT; otherwise it is trimmed below.
                sb.Append(",");
            }

            if (selectedPrimKeys?.Count > 1)
            {
                sb.Append("CONSTRAINT PK_").Append(aTableName).Append(" PRIMARY KEY (");
                foreach (var primKeyId in selectedPrimKeys)
                {
                    sb.Append(primKeyId).Append(",");
                }

                // Drops the comma after the last key. Example result: CREATE TABLE T(A Int NOT
                // NULL,B Int NOT NULL,CONSTRAINT PK_T PRIMARY KEY (A,B)).
                sb.Length--;
                sb.Append(")");
            }
            else
            {
                sb.Length--;
            }

            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        /// Overwrites the caller's command type and text, then runs the statement at once on that
        /// command and its connection or transaction.
        /// </summary>
        [LocalizationRequired(false)]
        public void CreateTable(IDbCommand sqlCommand, DBTables aTableName, Enum[] columnsToCreate)
        {
            sqlCommand.CommandType = CommandType.Text;
            sqlCommand.CommandText = CreateTableCreateString(aTableName, columnsToCreate);
            sqlCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// gets an <see cref="SQLSelect"/> command to perform selects on db tables.
        /// </summary>
        public SQLSelect GetSelect(IDbConnection sqlCeConnection, IDbTransaction sqlTrans = null)
        {
            // The new command is created here, so true is passed to mark it for disposal together
            // with the select.
            var sqlCeCommand = sqlCeConnection.CreateCommand();

            if (sqlTrans != null)
            {
                sqlCeCommand.Transaction = sqlTrans;
            }

            return GetSelect(sqlCeCommand, true);
        }

        /// <summary>
        /// gets an <see cref="SQLSelect"/> command to perform selects on db tables.
        /// </summary>
        public SQLSelect GetSelect(IDbCommand sqlCeCommand, bool sqlCommandShouldBeDisposed)
        {
            return new SQLSelect(sqlCeCommand, sqlCommandShouldBeDisposed);
        }

        /// <summary>
        /// Tries a direct lookup by enum type first. For an alias type, it finds the registered
        /// column with the same name and recurses with that real enum. It throws ArgumentException
        /// when the type is neither registered nor aliased.
        /// </summary>
        [LocalizationRequired(false)]
        public SqlDbType GetColumnType(Enum aColumn)
        {
            if (columnEnumTypeToTableDef.TryGetValue(aColumn.GetType(), out var tableDef))
            {
                // A value of a registered enum type that is missing from that table's columns
                // throws KeyNotFoundException.
                return tableDef.colTypes[aColumn].Type;
            }

            if (aliasTables.TryGetValue(aColumn.GetType(), out tableDef))
            {
                string aColumnStr = aColumn.ToString();
                Enum realEnumValue = tableDef.colTypes.Keys.FirstOrDefault(c => c.ToString() == aColumnStr);
                return GetColumnType(realEnumValue);
            }

            throw new ArgumentException();
        }

        public Type GetColumnSystemType(Enum aColumn)
        {
            return ColDef.ConverterSQLtoType(GetColumnType(aColumn));
        }

        /// <summary>
        /// Columns come back in dictionary enumeration order, not sorted by id as in CreateTable.
        /// </summary>
        public Enum[] GetAllColumns(DBTables table)
        {
            var tableDef = tableDefinition[table];
            var columns = new Enum[tableDef.colTypes.Count];
            var index = 0;
            foreach (Enum column in tableDef.colTypes.Keys)
            {
                columns[index] = column;
                index++;
            }

            return columns;
        }
    }
}
