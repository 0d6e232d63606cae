using System.Data;

namespace DortaRia.Core.FVDB.Tables
{
    /// <summary>Tables the printed documents fill row by row; the print forms name their columns.</summary>
    public static class TableDef
    {
        /// <summary>The items of a safety check with their result text, one row per item.</summary>
        public static DataTable CreatePrintSafetyCheck()
        {
            var table = new DataTable("PrintSafetyCheck");
            table.Columns.Add("SafetyCheckText", typeof(string));
            table.Columns.Add("SafetyCheckResult", typeof(string));
            return table;
        }
    }
}
