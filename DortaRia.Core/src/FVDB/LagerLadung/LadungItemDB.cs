using System.Data;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.LagerLadung
{
    /// <summary>The tagged items booked with a load row (tLadungItem).</summary>
    public static class LadungItemDB
    {
        /// <summary>Writes the items, in the transaction of the load row they belong to when there is one.</summary>
        public static void Insert(List<LadungItem> items, IDbTransaction transaction)
        {
            foreach (var item in items)
            {
                using (var insert = new SqlInsert(transaction?.Connection ?? CoreDb.GetDBConnection(), DBTables.tLadungItem))
                {
                    if (transaction != null)
                        insert.SetTransaction(transaction);
                    insert.Set(tLadungItem.deviceID, item.DeviceID);
                    insert.Set(tLadungItem.sessID, item.SessID);
                    insert.Set(tLadungItem.ladungID, item.LadungID);
                    insert.Set(tLadungItem.artikelItemID, item.ArtikelItemID);
                    insert.SetCurrentDate(tLadungItem.changeDate);
                    insert.Run();
                }
            }
        }
    }
}
