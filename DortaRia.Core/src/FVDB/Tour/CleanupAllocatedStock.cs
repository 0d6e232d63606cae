/*
 * Deletes every tAllocatedStock row whose skz is non-zero; a null skz counts as 0, so rows that
 * AllocatedStockDb.Store wrote with skz 0 stay. Any exception is logged and not rethrown.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.Tour
{
    /// <summary>At logout: stock allocations the export has sent (skz not 0) go.</summary>
    public static class CleanupAllocatedStock
    {
        public static void Cleanup(IDBManager dbManager)
        {
            try
            {
                using (var cmd = dbManager.GetDBConnection().CreateCommand())
                {
                    cmd.CommandText = $"DELETE FROM {DBTables.tAllocatedStock} WHERE IFNULL({tAllocatedStock.skz}, 0) <> 0";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }
    }
}
