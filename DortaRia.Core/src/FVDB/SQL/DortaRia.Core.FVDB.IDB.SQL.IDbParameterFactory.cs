/*
 * Declares a factory for DbParameter objects. A parameter can be empty, have a name and a value,
 * or have a name and a type given as DbType or SqlDbType, optionally with a size and a source
 * column.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DortaRia.Core.FVDB.SQL
{
    public interface IDbParameterFactory
    {
        DbParameter Create();
        DbParameter Create(String name, Object value);
        DbParameter Create(String name, DbType dataType);
        DbParameter Create(String name, SqlDbType dataType);
        DbParameter Create(String name, SqlDbType dataType, int size);
        DbParameter Create(String name, SqlDbType dataType, String sourceColumn);
        DbParameter Create(String name, SqlDbType dataType, int size, String sourceColumn);
    }

}
