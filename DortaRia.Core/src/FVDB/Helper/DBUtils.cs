/*
 * Holds the process-wide DBConverter and two SQL helpers: one writes text as a quoted literal, the
 * other asks SQLite's sqlite_master catalogue whether a table exists. For example, it's becomes
 * 'it''s'.
 */
using System.Data;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.Helper
{
    public static class DBUtils
    {
        /// <summary>Set at start by FahrverkDB.</summary>
        public static DBConverter DBConvert { get; set; } = new DBConverter();

        /// <summary>Text as SQL literal, NULL for an empty text; quotes are doubled.</summary>
        public static string AllowNullStr(string value) =>
            string.IsNullOrEmpty(value) ? "NULL" : "'" + value.Replace("'", "''") + "'";

        /// <summary>
        /// Overwrites the command's text and clears its parameters before and after the query. The
        /// command can be reused afterwards, but any parameters set earlier are lost. The table
        /// name is matched exactly as the enum member's name.
        /// </summary>
        public static bool DBTableExists(IDbCommand cmd, DBTables table)
        {
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = "@tableName";
            parameter.Value = table.ToString();
            cmd.Parameters.Clear();
            cmd.Parameters.Add(parameter);
            cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @tableName";
            bool exists = System.Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            cmd.Parameters.Clear();
            return exists;
        }
    }
}
