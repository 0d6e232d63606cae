/*
 * Builds and runs a DELETE on one table; callers add conditions through the public Where object
 * before Execute. Execute compiles the clause again on each call and clears, then refills, the
 * command's parameters, so it can run repeatedly as Where changes. An empty compiled clause
 * produces a DELETE with no WHERE, which removes every row. The command is created from the
 * connection in the constructor and disposed with this object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.Utils;

namespace DortaRia.Core.FVDB.SQL
{
    public class SQLDelete : IDisposable
    {
        public SQLWhere            Where { get; }
        private readonly IDbCommand  _cmd;
        private          DBTables _table;

        public SQLDelete(IDbConnection conn, DBTables table)
        {
            Where = new SQLWhere("");
            _cmd  = conn.CreateCommand();
            _table = table;
        }

        public void SetTransaction(IDbTransaction transaction)
        {
            _cmd.Transaction = transaction;
        }

        public int Execute(ExpectAffectedRows? expectAffectedRows = null)
        {
            (string whereSql, List<DbParameter> parameters) compiled = Where.Compile();
            string                                            where    = compiled.whereSql;

            // Clearing stops parameters from an earlier Execute from piling up on the reused
            // command.
            _cmd.Parameters.Clear();

            if (!string.IsNullOrEmpty(compiled.whereSql))
            {
                where = " WHERE " + where;
                // Parameters are bound only when there is clause text to reference them.
                if (compiled.parameters != null)
                {
                    foreach (var sqlParameter in compiled.parameters)
                    {
                        _cmd.Parameters.Add(sqlParameter);
                    }
                }
            }

            _cmd.CommandText = $"DELETE FROM {_table}{where}";

            // Without an expectation, the raw affected row count is returned; otherwise the
            // ExpectAffectedRows overload runs the command.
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
