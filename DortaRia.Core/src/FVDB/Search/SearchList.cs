using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.Search
{
    /// <summary>
    /// Search terms of a search screen over some tables: each term is a text, value, range or
    /// comparison on one or more columns; an empty text adds no term. Terms are joined by AND,
    /// the columns of one term by OR.
    /// </summary>
    public class SearchList
    {
        private class Term
        {
            public Enum[] Columns;
            public object Value;
            public object Max;
            public bool Like;
            public Op? Op;
        }

        private readonly List<Term> _terms = new List<Term>();

        public SearchList(params DBTables[] tables)
        {
            Tables = tables;
        }

        public DBTables[] Tables { get; }

        /// <summary>A text is searched anywhere in the column when like is set, otherwise the value must match.</summary>
        public void AddSearch(Enum column, object value, bool like) => AddSearch(new[] { column }, value, like);

        public void AddSearch(Enum[] columns, object value, bool like)
        {
            if (value == null || (value is string text && string.IsNullOrWhiteSpace(text)))
                return;
            _terms.Add(new Term { Columns = columns, Value = value is string s ? s.Trim() : value, Like = like && value is string });
        }

        /// <summary>Values between min and max, both included.</summary>
        public void AddSearch(Enum column, double min, double max) =>
            _terms.Add(new Term { Columns = new[] { column }, Value = min, Max = max });

        public void AddSearch(Enum column, object value, bool like, Op op)
        {
            if (value != null)
                _terms.Add(new Term { Columns = new[] { column }, Value = value, Op = op });
        }

        /// <summary>Text values are searched with like, other values must match.</summary>
        public void AddSearch(Enum column, object value, bool like, bool isText) => AddSearch(column, value, like && isText);

        /// <summary>The text searched in the column, null if there is none.</summary>
        public string GetSearchString(Enum column) =>
            _terms.FirstOrDefault(t => t.Columns.Contains(column) && t.Value is string)?.Value as string;

        public void ApplyToQuery(SQLCommandBuilder builder, SQLWhere where)
        {
            foreach (var term in _terms)
            {
                where.BracketOpen();
                for (int i = 0; i < term.Columns.Length; i++)
                {
                    if (i > 0)
                        where.OR();
                    var column = term.Columns[i];
                    if (term.Max != null)
                        where.GREATEREQUAL(column, term.Value).AND().SMALLEREQUAL(column, term.Max);
                    else if (term.Op != null)
                        where.COMPARE(column, term.Op.Value, term.Value);
                    else if (term.Like)
                        where.LIKE(column, "%" + term.Value + "%");
                    else
                        where.EQUAL(column, term.Value);
                }

                where.BracketClose().AND(true);
            }
        }
    }
}
