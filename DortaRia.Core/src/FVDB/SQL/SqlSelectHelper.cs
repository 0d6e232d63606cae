/*
 * Gives a SQLSelect for a connection and an optional transaction by passing both to the builder
 * held by DBManageTable, either directly or as an extension method on the connection.
 */
using System.Data;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.SQL
{
    /// <summary>Selects on a connection, with the table definitions of <see cref="DBManageTable"/>.</summary>
    public static class SqlSelectHelper
    {
        public static SQLSelect GetSelect(IDbConnection connection, IDbTransaction transaction = null) =>
            DBManageTable.SQLCommandBuilderHelper.GetSelect(connection, transaction);
    }

    public static class SqlSelectExtensions
    {
        public static SQLSelect GetSelect(this IDbConnection connection, IDbTransaction transaction = null) =>
            SqlSelectHelper.GetSelect(connection, transaction);
    }
}
