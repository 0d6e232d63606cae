/*
 * Contract to create, fetch and close a System.Data connection; creation reports success as a bool
 * and LastConnectionException holds a failure.
 */
using System.Data;

namespace DortaRia.Core.DB;
public interface IDBConnectionAccess
{
     IDbConnection GetDBConnection();
     void CloseDBConnection();
     Exception LastConnectionException { get; set; }
     bool CreateDBConnection();
}
