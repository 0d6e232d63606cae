using System.Data;

namespace DortaRia.Core.Utils
{
    public static class DbCommandExtensions
    {
        /// <summary>Runs the command and fails when the number of changed rows is not the expected one.</summary>
        public static int ExecuteNonQuery(this IDbCommand cmd, ExpectAffectedRows expectAffectedRows)
        {
            int rows = cmd.ExecuteNonQuery();
            if (expectAffectedRows == ExpectAffectedRows.ExactlyOne ? rows != 1 : rows < 1)
            {
                throw new DataException($"{expectAffectedRows} row expected, {rows} changed: {cmd.CommandText}");
            }

            return rows;
        }
    }
}
