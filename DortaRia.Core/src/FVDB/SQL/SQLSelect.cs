/*
 * Collects the parts of a query in lists and fields as the caller adds them. BuildSql then writes
 * them into one SELECT in a fixed order: columns, FROM, joins, WHERE, GROUP BY, HAVING, ORDER BY
 * and LIMIT, gathering parameters from the join and WHERE conditions. Each run rebuilds the text
 * and replaces the command's parameters, so a select can be changed and run again. Do returns an
 * SQLReader that finds columns by enum; the other runners read through Do or straight from the
 * command. The command is disposed with the select unless the caller keeps it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.FVDB.SQL
{
    /// <summary>
    /// Builds and runs one SELECT over column enums: SELECT/SelectJoints name the columns, JOIN adds
    /// tables with their ON condition, WHERE the filter. Readers map each selected column enum to
    /// its position.
    /// </summary>
    public class SQLSelect : IDisposable
    {
        private readonly IDbCommand _cmd;
        private readonly bool _disposeCommand;
        /// <summary>
        /// Every selected column enum in selection order. Its index is its position in the reader,
        /// and the first column's enum type name serves as the table when no FROM is set.
        /// </summary>
        private readonly List<Enum> _columns = new List<Enum>();
        private readonly List<(string join, string table, SQLWhere on)> _joins = new List<(string, string, SQLWhere)>();
        private readonly List<(Enum column, bool ascending)> _orderBy = new List<(Enum, bool)>();
        private readonly List<Enum> _groupBy = new List<Enum>();
        /// <summary>
        /// Set by SELECT(table) only while still empty, and overwritten by a JOIN that names a from
        /// table.
        /// </summary>
        private string _from;
        private string _having;
        /// <summary>
        /// When set, the whole select list is written as one COUNT over this column.
        /// </summary>
        private string _countColumn;
        private SQLWhere _where;

        public bool Distinct { get; set; }

        /// <summary>Returns at most this many rows when above 0.</summary>
        public int TopSelect { get; set; }

        /// <summary>
        /// The select creates the command and disposes it.
        /// </summary>
        public SQLSelect(IDbConnection conn) : this(conn.CreateCommand(), true)
        {
        }

        /// <summary>
        /// Passing false leaves ownership with the caller, so Dispose does not dispose the command.
        /// </summary>
        public SQLSelect(IDbCommand cmd, bool sqlCommandShouldBeDisposed = true)
        {
            _cmd = cmd;
            _disposeCommand = sqlCommandShouldBeDisposed;
        }

        public void SELECT(params Enum[] columns)
        {
            _columns.AddRange(columns);
        }

        public void SELECT<T>(params T[] columns) where T : struct, Enum
        {
            _columns.AddRange(columns.Cast<Enum>());
        }

        public void SELECT(IEnumerable<Enum> columns)
        {
            _columns.AddRange(columns);
        }

        /// <summary>All columns of the table, in column order.</summary>
        public void SELECT(DBTables table)
        {
            // The first table chosen stays the FROM; a later SELECT(table) only adds its columns.
            _from = _from ?? table.ToString();
            _columns.AddRange(DBHelper.GetColumnEnums(table));
        }

        public void AddSelectColumn(Enum column)
        {
            _columns.Add(column);
        }

        public void SelectJoints(params Enum[] columns)
        {
            _columns.AddRange(columns);
        }

        public void SELECT_COUNT(Enum column)
        {
            // After this call, the select list is only COUNT(column), whatever other columns were
            // added, and Do maps every column to position 0.
            _countColumn = SQLWhere.Column(column);
            _columns.Add(column);
        }

        public SQLWhere JOIN(DBTables from, Join join, DBTables to)
        {
            // Replaces any FROM set earlier.
            _from = from.ToString();
            return JOIN(join, to);
        }

        public SQLWhere JOIN(Join join, DBTables table) => AddJoin(join, table.ToString());

        /// <summary>Joins the table a second time under another name; conditions name it with EQUAL's alias.</summary>
        public SQLWhere JOIN(Join join, DBTables table, string alias) => AddJoin(join, table + " AS " + alias);

        /// <summary>Joins the table under the name of the alias column enum.</summary>
        public SQLWhere JOIN(Join join, DBTables table, Type alias) => AddJoin(join, table + " AS " + alias.Name);

        /// <summary>
        /// LeftOuter, RightOuter and Outer pick their join, and every other value gives INNER JOIN.
        /// The returned SQLWhere is the ON condition for the caller to fill. It is compiled only
        /// when the query is built, so it may be filled after JOIN returns.
        /// </summary>
        private SQLWhere AddJoin(Join join, string table)
        {
            string joinSql;
            switch (join)
            {
                case Join.LeftOuter: joinSql = "LEFT OUTER JOIN"; break;
                case Join.RightOuter: joinSql = "RIGHT OUTER JOIN"; break;
                case Join.Outer: joinSql = "FULL OUTER JOIN"; break;
                default: joinSql = "INNER JOIN"; break;
            }

            var on = new SQLWhere("");
            _joins.Add((joinSql, table, on));
            return on;
        }

        /// <summary>With true a new, empty condition replaces one built before.</summary>
        public SQLWhere WHERE(bool newCondition)
        {
            if (newCondition)
                _where = null;
            return WHERE();
        }

        public SQLWhere WHERE()
        {
            // Created on first use and then reused, so repeated WHERE() calls extend the same
            // condition.
            return _where ?? (_where = new SQLWhere(""));
        }

        public void ORDERBY(Enum column, bool ascending)
        {
            _orderBy.Add((column, ascending));
        }

        /// <summary>One flag for all columns, or one per column.</summary>
        public void ORDERBY(Enum[] columns, params bool[] ascending)
        {
            for (int i = 0; i < columns.Length; i++)
            {
                // For columns A, B, C: flags (false) make all three descending; (true, false) give
                // A ascending, B and C descending, because the last flag repeats; no flags make
                // all ascending.
                _orderBy.Add((columns[i], ascending.Length == 0 || ascending[Math.Min(i, ascending.Length - 1)]));
            }
        }

        public void GROUPBY(params Enum[] columns)
        {
            _groupBy.AddRange(columns);
        }

        /// <summary>Only groups with more than count rows.</summary>
        public void HAVING_COUNT_GREATER(int count) => _having = $"COUNT(*) > {count}";

        /// <summary>Rows whose column starts with the text come first, then by column and the further columns.</summary>
        public void OrderByStartingMatchFirst(Enum column, string text, params Enum[] thenBy)
        {
            // Only one starting-match rule is kept, so a second call replaces it, yet its columns
            // are still appended to the order list.
            _orderByStartingMatch = (column, text);
            _orderBy.Add((column, true));
            foreach (var c in thenBy)
                _orderBy.Add((c, true));
        }

        private (Enum column, string text)? _orderByStartingMatch;

        /// <summary>Only groups with exactly count rows.</summary>
        public void HAVING_COUNT_EQUAL(int count) => _having = $"COUNT(*) = {count}";

        public void HAVING_COUNT_EQUAL(Enum column, int count) => _having = $"COUNT({SQLWhere.Column(column)}) = {count}";

        public void HAVING_COUNT_GREATER(Enum column, int count) => _having = $"COUNT({SQLWhere.Column(column)}) > {count}";

        /// <summary>A select written into another statement (IN_SubSelect); it runs with that statement.</summary>
        internal SQLSelect()
        {
        }

        /// <summary>The statement and its parameters, for use inside another statement.</summary>
        internal (string sql, List<DbParameter> parameters) BuildSubSelect()
        {
            // Parameters go into a fresh list and are not added to any command, so the outer
            // statement can take them over.
            var parameters = new List<DbParameter>();
            return (BuildSql(parameters), parameters);
        }

        private string BuildSql()
        {
            var parameters = new List<DbParameter>();
            string sql = BuildSql(parameters);
            // The command's parameters are replaced rather than added to, so running the same
            // select twice does not bind them twice.
            _cmd.Parameters.Clear();
            parameters.ForEach(p => _cmd.Parameters.Add(p));
            return sql;
        }

        private string BuildSql(List<DbParameter> allParameters)
        {
            var sql = new StringBuilder("SELECT ");
            if (Distinct)
                sql.Append("DISTINCT ");
            if (_countColumn != null)
                sql.Append("COUNT(").Append(_countColumn).Append(")");
            else
                sql.Append(string.Join(", ", _columns.Select(SQLWhere.Column)));

            // Without a FROM, the first column's enum type name is used, so tFahrer.name gives
            // FROM tFahrer. With no columns and no FROM, First throws InvalidOperationException.
            string from = _from ?? _columns.First().GetType().Name;
            sql.Append(" FROM ").Append(from);

            foreach (var (join, table, on) in _joins)
            {
                // Join conditions are compiled before the WHERE, so parameters are collected in
                // the order they appear in the text.
                var (onSql, parameters) = on.Compile();
                sql.Append(' ').Append(join).Append(' ').Append(table).Append(" ON ").Append(onSql);
                allParameters.AddRange(parameters);
            }

            // An empty condition writes no WHERE clause.
            if (_where != null && !_where.IsEmpty)
            {
                var (whereSql, parameters) = _where.Compile();
                sql.Append(" WHERE ").Append(whereSql);
                allParameters.AddRange(parameters);
            }

            if (_groupBy.Count > 0)
                sql.Append(" GROUP BY ").Append(string.Join(", ", _groupBy.Select(SQLWhere.Column)));
            if (_having != null)
                sql.Append(" HAVING ").Append(_having);
            if (_orderBy.Count > 0)
            {
                sql.Append(" ORDER BY ");
                if (_orderByStartingMatch != null)
                {
                    // The text gets % appended for a prefix LIKE, so "Mei" becomes "Mei%", while
                    // null counts as empty and matches every non-NULL value. Matching rows sort as
                    // 0 and come first, the others as 1, then the order list applies. The rule is
                    // written only when there are ORDER BY columns, which
                    // OrderByStartingMatchFirst always adds.
                    var parameter = DbParameterFactory.Create("@startingMatch", (_orderByStartingMatch.Value.text ?? "") + "%");
                    allParameters.Add(parameter);
                    sql.Append("CASE WHEN ").Append(SQLWhere.Column(_orderByStartingMatch.Value.column))
                        .Append(" LIKE @startingMatch THEN 0 ELSE 1 END, ");
                }

                sql.Append(string.Join(", ", _orderBy.Select(o => SQLWhere.Column(o.column) + (o.ascending ? " ASC" : " DESC"))));
            }
            // Zero or a negative value writes no LIMIT.
            if (TopSelect > 0)
                sql.Append(" LIMIT ").Append(TopSelect);
            return sql.ToString();
        }

        /// <summary>Runs the query; the reader finds each selected column enum at its position.</summary>
        public SQLReader Do()
        {
            _cmd.CommandText = BuildSql();
            // When a column is selected twice, its first position wins, matching where it first
            // appears in the text. In a count select every column maps to 0, the only result
            // column.
            var positions = new Dictionary<Enum, int>();
            for (int i = 0; i < _columns.Count; i++)
            {
                if (!positions.ContainsKey(_columns[i]))
                    positions[_columns[i]] = _countColumn != null ? 0 : i;
            }

            return new SQLReader(_cmd.ExecuteReader(), positions);
        }

        /// <summary>Number of rows the query returns.</summary>
        public int ExecuteCount()
        {
            // Counts by reading through every row rather than asking SQL for COUNT.
            int count = 0;
            using (var reader = Do())
            {
                while (reader.Read())
                    count++;
            }

            return count;
        }

        public List<T> ExecuteQuery<T>() where T : ISqlFillable, new()
        {
            var result = new List<T>();
            using (var reader = Do())
            {
                while (reader.Read())
                {
                    var item = new T();
                    item.FillData(reader);
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>The first row, or the default when there is none.</summary>
        public T ExecuteQueryFirstRow<T>() where T : ISqlFillable, new()
        {
            // Sets TopSelect on this select for good, so later runs are also limited to one row.
            TopSelect = 1;
            return ExecuteQuery<T>().FirstOrDefault();
        }

        public List<T> ExecuteQuerySingleColumn<T>()
        {
            var result = new List<T>();
            _cmd.CommandText = BuildSql();
            using (var reader = _cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Reads the first result column straight from the command. NULL values are
                    // skipped, so the list can be shorter than the number of rows. A nullable T
                    // converts to its underlying type.
                    if (!reader.IsDBNull(0))
                        result.Add((T)Convert.ChangeType(reader.GetValue(0), Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)));
                }
            }

            return result;
        }

        /// <summary>First column of the first row, or null when there is no row or it is NULL.</summary>
        public T? ExecuteScalar<T>() where T : struct
        {
            _cmd.CommandText = BuildSql();
            var value = _cmd.ExecuteScalar();
            // Convert.ChangeType converts the provider's value to T, for example a long to int; a
            // value that cannot be converted throws.
            return value == null || value == DBNull.Value ? (T?)null : (T)Convert.ChangeType(value, typeof(T));
        }

        public void Dispose()
        {
            if (_disposeCommand)
                _cmd?.Dispose();
        }
    }
}
