/*
 * Removes, in one SQL DELETE, every tLadungItem row whose tLadung row has the same id and session
 * and a non-zero SKZ. Errors are logged and swallowed.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.Artikel
{
    /// <summary>At logout: the items booked with load rows the export has sent (tLadung.SKZ not 0) go.</summary>
    public static class CleanupArtikelItems
    {
        public static void Cleanup(IDBManager dbManager)
        {
            try
            {
                using (var cmd = dbManager.GetDBConnection().CreateCommand())
                {
                    // IFNULL counts a null SKZ as 0, so items of loads with a null SKZ are kept.
                    // Matching uses both the load id and the session id.
                    cmd.CommandText =
                        $"DELETE FROM {DBTables.tLadungItem} WHERE EXISTS (SELECT 1 FROM {DBTables.tLadung} l " +
                        $"WHERE l.{tLadung.id} = {DBTables.tLadungItem}.{tLadungItem.ladungID} AND l.{tLadung.sessID} = {DBTables.tLadungItem}.{tLadungItem.sessID} " +
                        $"AND IFNULL(l.{tLadung.SKZ}, 0) <> 0)";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // A failure is only logged; the caller is not told, and the items stay.
                Log.Error(e);
            }
        }
    }
}
