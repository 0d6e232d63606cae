/*
 * Creates JaldeRo SqliteParameter objects behind the IDbParameterFactory interface, returning them
 * as DbParameter so callers stay independent of the driver.
 */
namespace DortaRia.Droid.Sqlite
{
    using System.Data;
    using System.Data.Common;
    using Core.FVDB.SQL;
    using JaldeRo.Data.SQLite;

    public class SqliteParameterFactory : IDbParameterFactory
    {
        public DbParameter Create()
        {
            return new SqliteParameter();
        }

        public DbParameter Create(string name, object value)
        {
            return new SqliteParameter(name, value);
        }

        public DbParameter Create(string name, DbType dataType)
        {
            return new SqliteParameter(name, dataType);
        }

        public DbParameter Create(string name, SqlDbType dataType)
        {
            // The SqlDbType overloads map the type through ConvertToDbType first, since the driver
            // parameter is built from a DbType. Name, size and source column pass through
            // unchanged.
            return new SqliteParameter(name, dataType.ConvertToDbType());
        }

        public DbParameter Create(string name, SqlDbType dataType, int size)
        {
            return new SqliteParameter(name, dataType.ConvertToDbType(), size);
        }

        public DbParameter Create(string name, SqlDbType dataType, string sourceColumn)
        {
            return new SqliteParameter(name, dataType.ConvertToDbType(), sourceColumn);
        }

        public DbParameter Create(string name, SqlDbType dataType, int size, string sourceColumn)
        {
            return new SqliteParameter(name, dataType.ConvertToDbType(), size, sourceColumn);
        }
    }
}
