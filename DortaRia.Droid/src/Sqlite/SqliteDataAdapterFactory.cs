/*
 * Builds extended data adapters. Both overloads cast their arguments to the Android extended
 * types, so any other IDbCommand or IDbConnection throws an InvalidCastException.
 */
namespace DortaRia.Droid.Sqlite
{
    using System.Data;
    using Core.FVDB.SQL;
    using Core.Sqlite;

    public class SqliteDataAdapterFactory : IDbDataAdapterFactory
    {
        public IExtendedDbDataAdapter Create(IDbCommand cmd)
        {
            return new ExtendedSqliteDataAdapter((ExtendedSqliteCommand)cmd);
        }

        public IExtendedDbDataAdapter Create(string cmdText, IDbConnection conn)
        {
            return new ExtendedSqliteDataAdapter(cmdText, (ExtendedSqliteConnection)conn);
        }
    }
}
