/*
 * Reads the truck and trailer compartments and their contents, and books stock movements between
 * them. LoadHolder builds a vehicle from tKFZ and its compartment set. LoadInventoryCompartments
 * fills each compartment from the first tLadung row per vehicle and compartment in newest-first
 * order, which is the latest booking. TransferVehicleStock reloads that state and writes the two
 * compartment bookings, plus optional measuring data, in one transaction.
 * CheckLadungExternalTransfer takes over unprocessed transfers that other devices addressed to
 * this device; each is booked and flagged processed in its own transaction, and the async wrapper
 * only logs failures.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Messdaten;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;

namespace DortaRia.Core.Compartments
{
    /// <summary>
    /// The compartments of the truck and its trailers (tKFZ, tCompartment) and what is in them:
    /// the newest compartment booking (tLadung) per compartment gives its product (none once emptied) and level.
    /// </summary>
    public static class CompartmentDb
    {
        /// <summary>Set while a transfer goes into a vehicle of another device, whose stock is not this device's.</summary>
        public static bool IsDestinationExternalTruckOrTrailer { get; set; }

        /// <summary>
        /// Resolved from FvRegistry on every access.
        /// </summary>
        private static IDBManager Db => FvRegistry.Resolve<IDBManager>();

        public static CompartmentInfo LoadInventoryCompartments()
        {
            var conn = Db.GetDBConnection();
            // The truck comes from the device's KfzID. A truck or trailer id missing from tKFZ
            // yields no holder, and such trailers are dropped.
            var truckId = FvRegistry.Resolve<KfzDeviceInfo>().KfzID;
            var info = new CompartmentInfo
            {
                Truck = LoadHolder(conn, truckId),
                Trailers = TrailerInfoDb.LoadTrailers().Select(t => LoadHolder(conn, t.TrailerVehicleId)).Where(h => h != null).ToList(),
            };

            var holders = info.CompartmentHolders.Where(h => h != null).ToList();
            using (var select = new SQLSelect(conn))
            {
                select.SELECT(tLadung.kfzID, tLadung.compartmentID, tLadung.artID, tLadung.compartmentInventory, tLadung.DateTime);
                // Only compartment bookings (compartmentID above 0) of the loaded vehicles are
                // read.
                select.WHERE().IN(tLadung.kfzID, holders.Select(h => h.VehicleId).ToList()).AND().GREATER(tLadung.compartmentID, 0);
                select.ORDERBY(new Enum[] { tLadung.DateTime, tLadung.id }, false, false);
                using (var reader = select.Do())
                {
                    var seen = new HashSet<(int, int)>();
                    while (reader.Read())
                    {
                        var key = (reader.GetInt32(tLadung.kfzID, 0), reader.GetInt32(tLadung.compartmentID, 0));
                        // Only the first row per (vehicle, compartment) pair in this order is
                        // used, which is its newest booking; older rows for the same pair are
                        // skipped. Rows for compartments that are not in a loaded set are ignored.
                        // Compartments with no booking keep their defaults.
                        if (!seen.Add(key))
                            continue;
                        var compartment = info.GetCompartment(key.Item1, key.Item2);
                        if (compartment == null)
                            continue;
                        // An emptied compartment shows no product: a booking with inventory 0
                        // gives ProductId 0 even if the row has an article.
                        compartment.ProductId = reader.GetDecimal(tLadung.compartmentInventory, 0m) == 0 ? 0 : reader.GetInt32(tLadung.artID, 0);
                        compartment.ProductUnit = new FVDB.Artikel.ArtikelDB().GetArtikelDetails(compartment.ProductId)?.MengeEinheit;
                        compartment.CompartmentQuantity = reader.GetDecimal(tLadung.compartmentInventory, 0m);
                        // The available quantity starts equal to the level of the newest booking.
                        compartment.QuantityAvailable = compartment.CompartmentQuantity;
                        // VehicleStockChangeDate ends up as the latest date among the kept
                        // bookings.
                        if (reader.GetDateTime(tLadung.DateTime, DateTime.MinValue) > info.VehicleStockChangeDate)
                            info.VehicleStockChangeDate = reader.GetDateTime(tLadung.DateTime, DateTime.MinValue);
                    }
                }
            }
            return info;
        }

        /// <summary>The vehicles (with their compartments) of the given ids that exist.</summary>
        public static List<CompartmentHolder> LoadVehicles(IEnumerable<int> kfzIds)
        {
            var conn = Db.GetDBConnection();
            // The result keeps the order of the given ids and drops the ids that have no tKFZ row.
            return kfzIds.Select(id => LoadHolder(conn, id)).Where(h => h != null).ToList();
        }

        /// <summary>
        /// Returns null when the vehicle has no tKFZ row; in that case no compartments are queried.
        /// </summary>
        private static CompartmentHolder LoadHolder(System.Data.IDbConnection conn, int kfzId)
        {
            CompartmentHolder holder = null;
            int setId = 0;
            using (var select = new SQLSelect(conn))
            {
                select.SELECT(tKFZ.kennz, tKFZ.bez, tKFZ.kfzNr, tKFZ.compartmentSetID, tKFZ.state);
                select.WHERE().EQUAL(tKFZ.id, kfzId);
                using (var reader = select.Do())
                {
                    if (reader.Read())
                    {
                        setId = reader.GetInt32(tKFZ.compartmentSetID, 0);
                        holder = new CompartmentHolder
                        {
                            VehicleId = kfzId,
                            VehicleName = reader.GetString(tKFZ.bez, reader.GetString(tKFZ.kfzNr, "")),
                            RegistrationNumber = reader.GetString(tKFZ.kennz, ""),
                            IsInUse = reader.GetByte(tKFZ.state, 0) == 1,
                            CompartmentList = new List<Compartment>(),
                        };
                    }
                }
            }
            if (holder == null)
                return null;

            using (var select = new SQLSelect(conn))
            {
                select.SELECT(tCompartment.id, tCompartment.capacity);
                // The compartments come from the vehicle's compartment set, ordered by id, and
                // each is named by its id.
                select.WHERE().EQUAL(tCompartment.setID, setId);
                select.ORDERBY(tCompartment.id, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        var id = reader.GetInt32(tCompartment.id, 0);
                        holder.CompartmentList.Add(new Compartment
                        {
                            Id = id,
                            VehicleId = kfzId,
                            Name = id.ToString(),
                            VehicleDefinition = holder.VehicleName,
                            CompartmentSize = reader.GetDecimal(tCompartment.capacity, 0m),
                        });
                    }
                }
            }
            return holder;
        }

        /// <summary>
        /// Books a transfer from one compartment into another: the product of the source
        /// compartment leaves it and enters the destination; with a typed meter number the
        /// quantity is kept as measuring data of the given type (a register's receipt was stored
        /// with its measurement when received).
        /// </summary>
        public static void TransferVehicleStock(CompartmentAdjustment source, CompartmentAdjustment destination, string receiptId,
            DateTime? date, MesssystemType messsystemType)
        {
            // The current levels are reloaded so that each new inventory can be computed from the
            // latest bookings.
            var info = LoadInventoryCompartments();
            var from = info.GetCompartment(source.VehicleId, source.CompartmentId);
            var to = info.GetCompartment(destination.VehicleId, destination.CompartmentId);
            // The product is that of the source compartment, then that of the destination, then 0.
            var productId = from?.ProductId ?? to?.ProductId ?? 0;
            var when = date ?? DateTime.Now;
            var ladung = UI.Resolve<IWorkContext>().DB.GetLagerLadungDB();
            var conn = Db.GetDBConnection();

            using (var transaction = conn.BeginTransaction())
            {
                // QuantityChange is signed, and the new level is the current level plus the
                // change. For example, a source at 1000 with -300 becomes 700, and a destination
                // at 200 with +300 becomes 500. A missing compartment counts as level 0.
                ladung.SetLagerstand(source.QuantityChange, productId, false, when, 0, 0, 0, 0, 0, LadungTyp.CompartmentTransfer,
                    kfzId: source.VehicleId, compartmentId: source.CompartmentId,
                    compartmentInventory: (from?.CompartmentQuantity ?? 0) + source.QuantityChange, transaction: transaction);
                // Only the destination booking passes the static external flag, so callers must
                // set it before the call.
                ladung.SetLagerstand(destination.QuantityChange, productId, false, when, 0, 0, 0, 0, 0, LadungTyp.CompartmentTransfer,
                    kfzId: destination.VehicleId, compartmentId: destination.CompartmentId,
                    compartmentInventory: (to?.CompartmentQuantity ?? 0) + destination.QuantityChange, transaction: transaction,
                    isExternalDestination: IsDestinationExternalTruckOrTrailer);

                // Measuring data is stored only when a receipt id is given and the destination has
                // no RegisterReceiptId. It records the destination's quantity change at the
                // booking time.
                if (!string.IsNullOrEmpty(receiptId) && string.IsNullOrEmpty(destination.RegisterReceiptId))
                {
                    var messdaten = new Messdaten { ReceiptID = receiptId, MsTyp = messsystemType };
                    messdaten.Add(new MessdatenDetails { ArtID = productId, Menge = destination.QuantityChange, StartDate = when, EndDate = when });
                    new MessdatenDB().Store(Db.GetSessID(), messdaten, transaction);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Takes over the transfers other devices made into this device's vehicles
        /// (tLadungExternalTransfer): each is booked into the target compartment and marked done.
        /// </summary>
        public static void CheckLadungExternalTransfer()
        {
            var conn = Db.GetDBConnection();
            var deviceId = FvRegistry.Resolve<KfzDeviceInfo>().DeviceID;
            var transfers = new List<LadungExternalTransfer>();
            using (var select = new SQLSelect(conn))
            {
                select.SELECT(tLadungExternalTransfer.deviceID, tLadungExternalTransfer.sessID, tLadungExternalTransfer.ladungID,
                    tLadungExternalTransfer.targetKfzID, tLadungExternalTransfer.targetCompartmentID, tLadungExternalTransfer.quantity,
                    tLadungExternalTransfer.compartmentInventory, tLadungExternalTransfer.artikelID);
                // Only rows addressed to this device's id and not yet processed are read. They are
                // all collected before any booking starts.
                select.WHERE().EQUAL(tLadungExternalTransfer.targetDeviceID, deviceId).AND().EQUAL(tLadungExternalTransfer.processed, 0);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        transfers.Add(new LadungExternalTransfer
                        {
                            DeviceId = reader.GetInt32(tLadungExternalTransfer.deviceID, 0),
                            SessId = reader.GetInt32(tLadungExternalTransfer.sessID, 0),
                            LadungId = reader.GetInt32(tLadungExternalTransfer.ladungID, 0),
                            TargetKfzId = reader.GetInt32(tLadungExternalTransfer.targetKfzID, 0),
                            TargetCompartmentId = reader.GetInt32(tLadungExternalTransfer.targetCompartmentID, 0),
                            Quantity = reader.GetInt32(tLadungExternalTransfer.quantity, 0),
                            CompartmentInventory = reader.GetInt32(tLadungExternalTransfer.compartmentInventory, 0),
                            ArtikelId = reader.GetInt32(tLadungExternalTransfer.artikelID, 0),
                        });
                }
            }

            // Without pending transfers, no LagerLadungDB is resolved.
            if (transfers.Count == 0)
                return;
            var ladung = UI.Resolve<IWorkContext>().DB.GetLagerLadungDB();
            foreach (var transfer in transfers)
            {
                Log.Trace($"Taking over external transfer {transfer.DeviceId}/{transfer.SessId}/{transfer.LadungId}: {transfer.Quantity} of {transfer.ArtikelId}");
                // Each transfer is committed on its own. If one fails, the exception ends the
                // loop: earlier transfers stay booked and later ones stay unprocessed for the next
                // run.
                using (var transaction = conn.BeginTransaction())
                {
                    // The inventory stored with the booking is the value carried by the transfer
                    // row, not a level computed on this device.
                    ladung.SetLagerstand(transfer.Quantity, transfer.ArtikelId, false, DateTime.Now, 0, 0, 0, 0, 0, LadungTyp.StockTransfer,
                        kfzId: transfer.TargetKfzId, compartmentId: transfer.TargetCompartmentId,
                        compartmentInventory: transfer.CompartmentInventory, transaction: transaction);
                    using (var update = new SqlUpdate(conn, DBTables.tLadungExternalTransfer))
                    {
                        update.SetTransaction(transaction);
                        update.Set(tLadungExternalTransfer.processed, 1);
                        update.Set(tLadungExternalTransfer.processedSessionID, Db.GetSessID());
                        update.Set(tLadungExternalTransfer.processedDate, DateTime.Now);
                        update.SetCurrentDate(tLadungExternalTransfer.changeDate);
                        // The row is found by the sending device, its session and its booking id,
                        // the key read above.
                        update.SetCondition(tLadungExternalTransfer.deviceID, transfer.DeviceId);
                        update.SetCondition(tLadungExternalTransfer.sessID, transfer.SessId);
                        update.SetCondition(tLadungExternalTransfer.ladungID, transfer.LadungId);
                        update.Execute();
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Runs the takeover on the thread pool. Any exception is logged and not rethrown, so the
        /// task always completes normally.
        /// </summary>
        public static Task CheckLadungExternalTransferAsync() => Task.Run(() =>
        {
            try
            {
                CheckLadungExternalTransfer();
            }
            catch (Exception e)
            {
                Log.Error(e, nameof(CheckLadungExternalTransferAsync));
            }
        });
    }
}
