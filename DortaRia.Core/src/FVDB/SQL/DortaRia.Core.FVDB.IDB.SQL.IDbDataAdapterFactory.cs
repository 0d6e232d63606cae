/*
 * Declares factories that build a data adapter from a command, or from command text plus a
 * connection. The adapter they return adds DataTable and DataSet fill, schema and update calls to
 * IDbDataAdapter, and it is IDisposable.
 */
using System;
using System.Data;

namespace DortaRia.Core.FVDB.SQL
{
    public interface IDbDataAdapterFactory
    {
        IExtendedDbDataAdapter Create(IDbCommand cmd);

        IExtendedDbDataAdapter Create(string cmdText, IDbConnection conn);
    }

    public interface IExtendedDbDataAdapter : IDbDataAdapter, IDisposable
    {
        int Fill(DataTable table);
        int Fill(DataSet dataSet, string srcTable);
        DataTable FillSchema(DataTable table, SchemaType schemaType);
        int Update(DataTable table);
    }
}
