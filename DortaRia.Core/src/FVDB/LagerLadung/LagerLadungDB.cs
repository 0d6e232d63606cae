/*
 * Books one change of a product's stock on the vehicle. It reads the current STAND from tLager,
 * numbers a new tLadung row as the session's highest id plus one, and inserts that row with the
 * new stand and the booking context. It then creates or updates the tLager row. Every step uses
 * the given transaction's connection when there is one, otherwise the registered manager's
 * connection. The device, session and driver ids fixed at construction go into every row.
 * LastSetLagerstandAction is static and shared by all instances.
 */
using System;
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.LagerLadung
{
    /// <summary>
    /// Books stock movements: every change of a product's stock on board is a tLadung row
    /// (numbered per session), and the product's stock in tLager follows it.
    /// </summary>
    public class LagerLadungDB
    {
        private readonly int _deviceId;
        private readonly int _sessId;
        private readonly int _fahrerId;

        public LagerLadungDB(int deviceId, int sessId, int fahrerId)
        {
            _deviceId = deviceId;
            _sessId = sessId;
            _fahrerId = fahrerId;
        }

        /// <summary>The last booking when asked to remember it: (product, change, tLadung id).</summary>
        public static (int artId, decimal menge, int ladungId)? LastSetLagerstandAction { get; private set; }

        /// <summary>
        /// Only passes article.ID on to the other overload; a null article throws
        /// NullReferenceException before anything is booked.
        /// </summary>
        public int SetLagerstand(decimal menge, Article article, bool isLoading, DateTime date, int loadLocId, int tourId, int beladeId,
            int beladePos, int verkaufId, LadungTyp typ, decimal? temperature = null, byte? fillLevel = null, int? kfzId = null,
            int? compartmentId = null, decimal? compartmentInventory = null, bool rememberSetLagerstandAction = false,
            Guid? allocatedStockId = null, int? fahrerId = null, IDbTransaction transaction = null, bool isExternalDestination = false) =>
            SetLagerstand(menge, article.ID, isLoading, date, loadLocId, tourId, beladeId, beladePos, verkaufId, typ, temperature, fillLevel,
                kfzId, compartmentId, compartmentInventory, rememberSetLagerstandAction, allocatedStockId, fahrerId, transaction,
                isExternalDestination);

        /// <summary>
        /// Books the change of the product's stock and returns the tLadung id (0 if it failed).
        /// A loading also raises the loaded stock; a transfer to an external vehicle does not
        /// change the own stock.
        /// </summary>
        public int SetLagerstand(decimal menge, int artId, bool isLoading, DateTime date, int loadLocId, int tourId, int beladeId,
            int beladePos, int verkaufId, LadungTyp typ, decimal? temperature = null, byte? fillLevel = null, int? kfzId = null,
            int? compartmentId = null, decimal? compartmentInventory = null, bool rememberSetLagerstandAction = false,
            Guid? allocatedStockId = null, int? fahrerId = null, IDbTransaction transaction = null, bool isExternalDestination = false)
        {
            // With a transaction, every command joins it, so all steps commit or roll back
            // together. Without one, each statement takes effect on its own.
            var conn = transaction?.Connection ?? FvRegistry.Resolve<DB.IDBManager>().GetDBConnection();
            try
            {
                decimal stand = 0m;
                using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn, transaction))
                {
                    select.SELECT(tLager.STAND);
                    select.WHERE().EQUAL(tLager.artID, artId);
                    // A product with no tLager row, or a NULL stand, reads as 0. The filter is on
                    // the product only, not the device.
                    stand = (decimal)(select.ExecuteScalar<double>() ?? 0);
                }

                // Example: with stand 12 and menge -3, newStand is 9. With isExternalDestination,
                // newStand stays 12: the tLadung row records the change, but the own stock is not
                // altered.
                decimal newStand = isExternalDestination ? stand : stand + menge;
                int id;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // Ids count up within a session. The first booking gets 1, because IFNULL
                    // turns the empty MAX into 0; when ids 1 to 4 exist, the next is 5.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tLadung.id}), 0) + 1 FROM {DBTables.tLadung} WHERE {tLadung.sessID} = @sess";
                    cmd.Parameters.Add(DbParameterFactory.Create("@sess", _sessId));
                    id = Convert.ToInt32(cmd.ExecuteScalar());
                }

                using (var insert = new SqlInsert(conn, DBTables.tLadung))
                {
                    insert.SetTransaction(transaction);
                    insert.Set(tLadung.deviceID, _deviceId);
                    insert.Set(tLadung.id, id);
                    insert.Set(tLadung.sessID, _sessId);
                    insert.Set(tLadung.artID, artId);
                    insert.Set(tLadung.DateTime, date);
                    // Amounts and stands are written as double.
                    insert.Set(tLadung.LADUNGMENGE, (double)menge);
                    insert.Set(tLadung.STAND, (double)newStand);
                    // New bookings always get SKZ 0.
                    insert.Set(tLadung.SKZ, (byte)0);
                    // A fahrerId passed to this call overrides the driver given at construction.
                    insert.Set(tLadung.fahrerID, fahrerId ?? _fahrerId);
                    insert.Set(tLadung.loadLocID, loadLocId);
                    insert.Set(tLadung.tourID, tourId);
                    insert.Set(tLadung.beladeID, beladeId);
                    insert.Set(tLadung.beladePos, beladePos);
                    insert.Set(tLadung.verkaufID, verkaufId);
                    insert.Set(tLadung.typ, (byte)typ);
                    // Optional values that are null are left out of the insert, so those columns
                    // take the table's default. Vehicle and compartment are written as 0 instead.
                    if (temperature != null)
                        insert.Set(tLadung.temperature, (double)temperature.Value);
                    if (fillLevel != null)
                        insert.Set(tLadung.fillLevel, fillLevel.Value);
                    insert.Set(tLadung.kfzID, kfzId ?? 0);
                    insert.Set(tLadung.compartmentID, compartmentId ?? 0);
                    if (compartmentInventory != null)
                        insert.Set(tLadung.compartmentInventory, (double)compartmentInventory.Value);
                    if (allocatedStockId != null)
                        insert.Set(tLadung.allocatedStockID, allocatedStockId.Value);
                    insert.SetCurrentDate(tLadung.changeDate);
                    insert.Run();
                }

                if (!isExternalDestination)
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        // Both statements run as one command. INSERT OR IGNORE adds a row for the
                        // product unless it conflicts with an existing one. The UPDATE then sets
                        // STAND to the computed value and adds the loaded amount to LADUNG and
                        // BeladungsStand.
                        cmd.CommandText =
                            $"INSERT OR IGNORE INTO {DBTables.tLager} ({tLager.deviceID}, {tLager.artID}, {tLager.exportDate}) VALUES (@dev, @art, datetime('now','localtime'));" +
                            $"UPDATE {DBTables.tLager} SET {tLager.STAND} = @stand, {tLager.LADUNG} = {tLager.LADUNG} + @load, " +
                            $"{tLager.BeladungsStand} = {tLager.BeladungsStand} + @load, {tLager.changeDate} = datetime('now','localtime') WHERE {tLager.artID} = @art";
                        cmd.Parameters.Add(DbParameterFactory.Create("@dev", _deviceId));
                        cmd.Parameters.Add(DbParameterFactory.Create("@art", artId));
                        cmd.Parameters.Add(DbParameterFactory.Create("@stand", (double)newStand));
                        // Only loadings raise LADUNG and BeladungsStand. For a sale of -2, @load
                        // is 0, so those stay unchanged while STAND drops by 2.
                        cmd.Parameters.Add(DbParameterFactory.Create("@load", isLoading ? (double)menge : 0d));
                        cmd.ExecuteNonQuery();
                    }
                }

                // Remembered only on request. Because the property is static, it keeps the last
                // remembered booking of any instance.
                if (rememberSetLagerstandAction)
                    LastSetLagerstandAction = (artId, menge, id);
                return id;
            }
            catch (Exception e)
            {
                Log.Error(e);
                // Inside a caller's transaction, the error is logged and rethrown so the caller
                // can roll back. Without one, 0 is returned, which no booked id equals because ids
                // start at 1.
                if (transaction != null)
                    throw;
                return 0;
            }
        }
    }
}
