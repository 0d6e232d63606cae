/*
 * Adds session and device id lookups, both ints, to the connection contract.
 */
namespace DortaRia.Core.DB;
public interface IDBManager : IDBConnectionAccess
{
    int GetSessID();
    int GetDeviceID();
}
