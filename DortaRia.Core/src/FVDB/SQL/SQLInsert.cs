/*
 * Collects the values for one INSERT into a table, each bound as a named parameter. Column and
 * value lists are built in the order columns are first set. Set and SetCurrentDate may be called
 * in any order before Run. Run builds the command text only once, so a column first set after that
 * is bound as a parameter but absent from the SQL. Calling Run again after Set reuses the same
 * parameters with new values. The column definitions are read from DBManageTable when the object
 * is constructed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.Utils;

namespace DortaRia.Core.FVDB.SQL
{
    public class SqlInsert : IDisposable
    {
        private readonly IDbCommand _cmd;
        private readonly DBTables _table;
        private readonly SQLCommandBuilder.TableDef _tableDef;
        private bool _prepared;

        /// <summary>
        /// A null value marks a column claimed by SetCurrentDate; such a column has no parameter.
        /// </summary>
        private readonly Dictionary<Enum, DbParameter> _values = new Dictionary<Enum, DbParameter>();

        private readonly StringBuilder _columnsStr = new StringBuilder();
        private readonly StringBuilder _valuesStr  = new StringBuilder();

        public SqlInsert(IDbConnection conn, DBTables table)
        {
            _cmd     = conn.CreateCommand();
            _table    = table;
            _tableDef = DBManageTable.GetTableDef(_table);
        }

        public void SetTransaction(IDbTransaction transaction)
        {
            _cmd.Transaction = transaction;
        }

        public void Set(Enum column, object value)
        {
            if (!_values.TryGetValue(column, out DbParameter param))
            {
                if (!_tableDef.colTypes.TryGetValue(column, out ColDef columnDef))
                {
                    throw new ArgumentException($"Column {column.GetType()
                            .Name}.{column} is not part of {nameof(SQLCommandBuilder.TableDef)} for {_table}.");
                }

                param = DbParameterFactory.Create("@" + column, columnDef.Type);
                _values.Add(column, param);
                _cmd.Parameters.Add(param);
                Append(column.ToString(), param.ParameterName);
            }

            // A null entry means SetCurrentDate already claimed the column, so the value is logged
            // as an error and dropped.
            if (param == null)
            {
                Log.Error(new Exception("SqlInsert.Set: column already used for SetCurrentDate"), "column", column.ToString());
                return;
            }

            // The value type is checked against the parameter's DbType before it is converted and
            // stored.
            DBConverter.CheckCorrectnessOfValueType(param.ParameterName, param.DbType, value);
            param.Value = DBConverter.ConvertValueForSqlParameter(value);
        }

        public void SetCurrentDate(Enum dateColumn)
        {
            if (!_values.TryGetValue(dateColumn, out DbParameter param))
            {
                _values.Add(dateColumn, null);
                // The date is written as an SQL expression in the value list, so no parameter
                // exists for this column.
                Append(dateColumn.ToString(), "datetime('now','localtime')");
                return;
            }

            // A repeat SetCurrentDate on the same column does nothing, while a column already used
            // by Set is logged and left unchanged.
            if (param != null)
            {
                Log.Error(new Exception("SqlInsert.SetCurrentDate: column already used for Set"), "dateColumn", dateColumn.ToString());
            }
        }

        private void Append(string column, string value)
        {
            // Both lists get a comma at the same time, which keeps columns and values at matching
            // positions.
            if (_columnsStr.Length > 0)
            {
                _columnsStr.Append(",");
                _valuesStr.Append(",");
            }

            _columnsStr.Append(column);
            _valuesStr.Append(value);
        }

        /// <returns>Count of rows affected.</returns>
        public int Run(ExpectAffectedRows? expectAffectedRows = null)
        {
            PrepareCommand();

            return expectAffectedRows == null
                    ? _cmd.ExecuteNonQuery()
                    : _cmd.ExecuteNonQuery(expectAffectedRows.Value);
        }

        private void PrepareCommand()
        {
            // Later Run calls keep the first text, so columns added afterwards never reach the
            // SQL.
            if (_prepared)
            {
                return;
            }

            // generate query
            _cmd.CommandText = $"INSERT INTO {_table} ({_columnsStr}) VALUES ({_valuesStr})";

            _prepared = true;
        }

        public void Dispose()
        {
            _cmd?.Dispose();
        }
    }
}
