/*
 * Builds and runs one UPDATE on a command that the instance creates from the connection and frees
 * in Dispose. Set and SetCurrentDate collect assignments, and Set also adds their parameters to
 * the command. SetCondition adds equality conditions to a SQLWhere. Execute merges that
 * condition's parameters into the command, sets the command text and runs it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.Utils;

namespace DortaRia.Core.FVDB.SQL
{
    /// <summary>
    /// Builds one UPDATE of a table: Set gives new column values, SetCondition the equality
    /// conditions (joined by AND); all values go in as parameters.
    /// </summary>
    public class SqlUpdate : IDisposable
    {
        private readonly IDbCommand _cmd;
        private readonly DBTables _table;
        private readonly List<string> _sets = new List<string>();
        private readonly SQLWhere _where = new SQLWhere("");
        private readonly SQLWhere _values = new SQLWhere("");
        private bool _hasCondition;

        public SqlUpdate(IDbConnection conn, DBTables table)
        {
            _cmd = conn.CreateCommand();
            _table = table;
        }

        public void SetTransaction(IDbTransaction transaction)
        {
            _cmd.Transaction = transaction;
        }

        public void Set(Enum column, object value)
        {
            // The name joins the column with the number of assignments so far, e.g. a first Set of
            // column price gives @uprice0; SetCurrentDate entries count too, so every assignment
            // gets its own name.
            var param = DbParameterFactory.Create("@u" + column + _sets.Count, DBConverter.ConvertValueForSqlParameter(value));
            _cmd.Parameters.Add(param);
            _sets.Add($"{column} = {param.ParameterName}");
        }

        public void SetCurrentDate(Enum column)
        {
            // Written as SQL, not as a parameter, so the database's local time at execution is
            // stored.
            _sets.Add($"{column} = datetime('now','localtime')");
        }

        public void SetCondition(Enum column, object value)
        {
            // From the second condition on, an AND goes before the new one; a null value becomes
            // IS NULL through SQLWhere.EQUAL.
            if (_hasCondition)
                _where.AND();
            _where.EQUAL(column, value);
            _hasCondition = true;
        }

        /// <returns>Count of rows affected.</returns>
        public int Execute(ExpectAffectedRows? expectAffectedRows = null)
        {
            // Conditions are compiled when executing; without any SetCondition the statement has
            // no WHERE and changes every row of the table.
            var (whereSql, parameters) = _where.Compile();
            // Parameters already on the command are skipped, so a second Execute does not add them
            // again.
            foreach (var p in parameters.Where(p => !_cmd.Parameters.Contains(p.ParameterName)))
                _cmd.Parameters.Add(p);
            // Conditions name the columns as table.column, which is valid for the updated table.
            _cmd.CommandText = $"UPDATE {_table} SET {string.Join(", ", _sets)}" +
                               (_hasCondition ? " WHERE " + whereSql : "");
            // An expected count goes to the ExecuteNonQuery overload that takes it; without one
            // the plain call returns the affected rows.
            return expectAffectedRows == null
                ? _cmd.ExecuteNonQuery()
                : _cmd.ExecuteNonQuery(expectAffectedRows.Value);
        }

        public void Dispose()
        {
            _cmd?.Dispose();
        }
    }
}
