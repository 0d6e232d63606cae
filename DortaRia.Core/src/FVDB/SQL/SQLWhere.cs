/*
 * Builds the text of a WHERE or ON condition in one buffer and collects every value that is not a
 * column as a numbered parameter, to be bound together with that text. Each condition method first
 * calls Start. Start writes an AND that was requested with AND(true) only once a further condition
 * arrives. Connectors and brackets are appended in call order, so the caller sets the nesting.
 * Compile hands back the text and the parameter list for the caller's command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.FVDB.SQL
{
    /// <summary>
    /// Condition of a WHERE or JOIN ... ON clause. Column enums on either side are written as
    /// Table.column; every other value goes in as a parameter.
    /// </summary>
    public class SQLWhere
    {
        private static int _parameterCounter;
        private readonly StringBuilder _sql;
        private readonly List<DbParameter> _parameters = new List<DbParameter>();

        public SQLWhere(string start)
        {
            _sql = new StringBuilder(start ?? "");
        }

        /// <summary>True for the enums naming table columns (DBStructure and alias enums of the tables).</summary>
        internal static bool IsColumn(object value) =>
            value is Enum e && (e.GetType().Namespace == typeof(DBTables).Namespace || e.GetType().IsNested) &&
            e.GetType().Name.StartsWith("t") && !(e is DBTables);

        /// <summary>
        /// Writes the enum's type name, then its member name, so the member value of an enum tSVZ
        /// becomes tSVZ.value.
        /// </summary>
        internal static string Column(Enum column) => column.GetType().Name + "." + column;

        private string Value(object value)
        {
            // Enums whose type name starts with "t", declared in the DBTables namespace or nested,
            // and not DBTables itself, are written inline and add no parameter.
            if (IsColumn(value))
            {
                return Column((Enum)value);
            }

            // Any other value gets a fresh parameter, so the same value used twice gets two names.
            string name = "@w" + Interlocked.Increment(ref _parameterCounter);
            _parameters.Add(DbParameterFactory.Create(name, DBConverter.ConvertValueForSqlParameter(value)));
            return name;
        }

        private bool _pendingAnd;

        /// <summary>Starts a condition; an AND(true) before it is written now.</summary>
        private StringBuilder Start()
        {
            // Only the condition writers and BracketOpen pass through here, so a pending AND lands
            // before the next condition or opening bracket; OR, NOT and BracketClose append
            // directly and leave it pending.
            if (_pendingAnd)
            {
                _sql.Append(" AND ");
                _pendingAnd = false;
            }

            return _sql;
        }

        private SQLWhere Compare(Enum column, string op, object value)
        {
            // Value runs after the column and operator are appended but touches only the parameter
            // list, so the text reads e.g. tSVZ.id = @w5.
            Start().Append(Column(column)).Append(op).Append(Value(value));
            return this;
        }

        /// <summary>
        /// Null or DBNull becomes IS NULL, because "= NULL" matches no row in SQL; the other
        /// comparisons pass null on as a parameter.
        /// </summary>
        public SQLWhere EQUAL(Enum column, object value) =>
            value == null || value == DBNull.Value ? ISNULL(column, true) : Compare(column, " = ", value);

        public SQLWhere NOTEQUAL(Enum column, object value) => Compare(column, " <> ", value);

        public SQLWhere GREATER(Enum column, object value) => Compare(column, " > ", value);

        public SQLWhere GREATEREQUAL(Enum column, object value) => Compare(column, " >= ", value);

        public SQLWhere SMALLER(Enum column, object value) => Compare(column, " < ", value);

        public SQLWhere SMALLEREQUAL(Enum column, object value) => Compare(column, " <= ", value);

        public SQLWhere LIKE(Enum column, object value) => Compare(column, " LIKE ", value);

        public SQLWhere Test(Enum column, Op op, object value) => COMPARE(column, op, value);

        public SQLWhere COMPARE(Enum column, Op op, object value)
        {
            // Op.Equal and any value without a case fall through to EQUAL, which also turns null
            // into IS NULL.
            switch (op)
            {
                case Op.Smaller: return SMALLER(column, value);
                case Op.Greater: return GREATER(column, value);
                case Op.SmallerOrEqual: return SMALLEREQUAL(column, value);
                case Op.GreaterOrEqual: return GREATEREQUAL(column, value);
                case Op.Like: return LIKE(column, value);
                case Op.NotEqual: return NOTEQUAL(column, value);
                default: return EQUAL(column, value);
            }
        }

        /// <summary>Compares with a column of a table joined under an alias.</summary>
        public SQLWhere EQUAL(Enum column, Enum aliasColumn, string alias)
        {
            // Neither side is a parameter: the alias is written as given and aliasColumn by its
            // member name, e.g. tA.x = t2.id.
            Start().Append(Column(column)).Append(" = ").Append(alias).Append('.').Append(aliasColumn);
            return this;
        }

        /// <summary>The comparison just written ignores case.</summary>
        public SQLWhere CollateNoCase()
        {
            // Appended with no Start right after the last text, so it must directly follow the
            // comparison it changes.
            _sql.Append(" COLLATE NOCASE");
            return this;
        }

        public SQLWhere ISNULL(Enum column, bool isNull = true)
        {
            Start().Append(Column(column)).Append(isNull ? " IS NULL" : " IS NOT NULL");
            return this;
        }

        /// <summary>The column's value is among the values the select built by the action returns.</summary>
        public SQLWhere IN_SubSelect(Enum column, Action<SQLSelect> buildSelect) => SubSelect(column, buildSelect, " IN ");

        public SQLWhere NOTIN_SubSelect(Enum column, Action<SQLSelect> buildSelect) => SubSelect(column, buildSelect, " NOT IN ");

        private SQLWhere SubSelect(Enum column, Action<SQLSelect> buildSelect, string op)
        {
            var select = new SQLSelect();
            // The action fills the select before its SQL is taken; its parameters join this list
            // so they are bound with the outer text.
            buildSelect(select);
            var (sql, parameters) = select.BuildSubSelect();
            Start().Append(Column(column)).Append(op).Append("(").Append(sql).Append(")");
            _parameters.AddRange(parameters);
            return this;
        }

        public SQLWhere IN(Enum column, IEnumerable values) => InList(column, values, " IN ");

        public SQLWhere NOTIN(Enum column, IEnumerable values) => InList(column, values, " NOT IN ");

        /// <summary>An empty list matches no row for IN and every row for NOT IN.</summary>
        private SQLWhere InList(Enum column, IEnumerable values, string op)
        {
            // Columns in the list are written inline and other elements become parameters; a null
            // list counts as empty.
            var names = (values ?? new object[0]).Cast<object>().Select(Value).ToList();
            Start().Append(Column(column)).Append(op).Append("(").Append(string.Join(",", names)).Append(")");
            return this;
        }

        public SQLWhere AND()
        {
            // Drops any pending AND, so only one is written.
            _pendingAnd = false;
            _sql.Append(" AND ");
            return this;
        }

        /// <summary>With true, the AND is written only if another condition follows.</summary>
        public SQLWhere AND(bool onlyIfFollowed)
        {
            // A pending AND is written by the next Start and never if nothing follows, so callers
            // can put AND(true) after each optional condition.
            if (onlyIfFollowed)
                _pendingAnd = true;
            else
                AND();
            return this;
        }

        public SQLWhere OR()
        {
            _sql.Append(" OR ");
            return this;
        }

        public SQLWhere NOT()
        {
            _sql.Append(" NOT ");
            return this;
        }

        public SQLWhere BracketOpen()
        {
            Start().Append("(");
            return this;
        }

        public SQLWhere BracketClose()
        {
            _sql.Append(")");
            return this;
        }

        /// <summary>
        /// Only written text counts; a pending AND alone leaves the condition empty.
        /// </summary>
        public bool IsEmpty => _sql.Length == 0;

        /// <summary>
        /// Returns the live list, so later appends also change what the caller holds.
        /// </summary>
        public (string whereSql, List<DbParameter> parameters) Compile() => (_sql.ToString(), _parameters);
    }
}
