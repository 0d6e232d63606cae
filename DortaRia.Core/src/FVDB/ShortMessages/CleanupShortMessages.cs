/*
 * Deletes the archived short messages that the export has already sent, together with their answer
 * options. A failure is only logged, so logout goes on.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.ShortMessages
{
    /// <summary>At logout: archived messages already sent by the export (skz not 0) go, with their answer options.</summary>
    public static class CleanupShortMessages
    {
        public static void Cleanup(IDBManager dbManager)
        {
            try
            {
                using (var cmd = dbManager.GetDBConnection().CreateCommand())
                {
                    // The archived column is matched as text or as a number; the options are
                    // deleted first, because their subquery needs the messages still present.
                    string archived = $"{tShortMessage.archived} IN ('1', 1, 'true', 'True') AND IFNULL({tShortMessage.skz}, 0) <> 0";
                    cmd.CommandText =
                        $"DELETE FROM {DBTables.tShortMessageOptions} WHERE {tShortMessageOptions.messageID} IN " +
                        $"(SELECT {tShortMessage.id} FROM {DBTables.tShortMessage} WHERE {archived});" +
                        $"DELETE FROM {DBTables.tShortMessage} WHERE {archived}";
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
