/*
 * Stores totalizer readings of registers as one header row with one detail row per reading.
 * TotalizerConversion turns the register messages into the stored shape, and TotalizerDB writes
 * them in one transaction and returns the new set's id.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem
{
    /// <summary>One totalizer reading as it is stored (tTotalizerDetail).</summary>
    public class TotalizerData
    {
        public int RegisterID { get; set; }
        public string Artnr { get; set; }
        public int? ArtikelID { get; set; }
        public DateTime RegisterReplyDate { get; set; }
        public decimal Quantity { get; set; }
    }

    public static class TotalizerConversion
    {
        /// <summary>
        /// MSysID becomes RegisterID, and the other fields are copied one to one. An empty input
        /// gives an empty list.
        /// </summary>
        public static List<TotalizerData> ToTotalizerDataList(List<Totalizer> totalizers)
            => totalizers.Select(t => new TotalizerData
            {
                RegisterID = t.MSysID,
                Artnr = t.Artnr,
                ArtikelID = t.ArtikelID,
                RegisterReplyDate = t.RegisterReplyDate,
                Quantity = t.Quantity,
            }).ToList();
    }

    /// <summary>Stores totalizer readings (tTotalizer with its tTotalizerDetail rows).</summary>
    public class TotalizerDB
    {
        private readonly IDBManager _db;

        public TotalizerDB(IDBManager db)
        {
            _db = db;
        }

        /// <summary>Stores the readings as one totalizer set of the type for the given external id (order, messdaten, …).</summary>
        public int Store(List<TotalizerData> totalizers, int sessId, TotalizerType type, int extId)
        {
            var conn = _db.GetDBConnection();
            var deviceId = _db.GetDeviceID();
            using (var transaction = conn.BeginTransaction())
            {
                int id;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // Ids count per session. Example: a session holding ids 1 to 3 gives 4, and an
                    // empty session gives 1 through IFNULL. The read runs inside the transaction
                    // as the inserts.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tTotalizer.id}), 0) + 1 FROM {DBTables.tTotalizer} WHERE {tTotalizer.sessID} = @sess";
                    cmd.Parameters.Add(DbParameterFactory.Create("@sess", sessId));
                    id = Convert.ToInt32(cmd.ExecuteScalar());
                }

                using (var insert = new SqlInsert(conn, DBTables.tTotalizer))
                {
                    insert.SetTransaction(transaction);
                    // Device and session identify the header together with the id. Every detail
                    // row repeats them and points back through totalizerID.
                    insert.Set(tTotalizer.deviceID, deviceId);
                    insert.Set(tTotalizer.sessID, sessId);
                    insert.Set(tTotalizer.id, id);
                    insert.Set(tTotalizer.type, (byte)type);
                    insert.Set(tTotalizer.extID, extId);
                    insert.SetCurrentDate(tTotalizer.changeDate);
                    insert.Run();
                }

                foreach (var totalizer in totalizers)
                {
                    using (var insert = new SqlInsert(conn, DBTables.tTotalizerDetail))
                    {
                        insert.SetTransaction(transaction);
                        insert.Set(tTotalizerDetail.deviceID, deviceId);
                        insert.Set(tTotalizerDetail.sessID, sessId);
                        insert.Set(tTotalizerDetail.totalizerID, id);
                        insert.Set(tTotalizerDetail.registerID, totalizer.RegisterID);
                        insert.Set(tTotalizerDetail.artnr, totalizer.Artnr);
                        // ArtikelID is nullable, so a reading without an article id is stored as
                        // null.
                        insert.Set(tTotalizerDetail.artikelID, totalizer.ArtikelID);
                        insert.Set(tTotalizerDetail.registerReplyDate, totalizer.RegisterReplyDate);
                        insert.Set(tTotalizerDetail.quantity, totalizer.Quantity);
                        insert.SetCurrentDate(tTotalizerDetail.changeDate);
                        insert.Run();
                    }
                }
                transaction.Commit();
                return id;
            }
        }
    }
}
