/*
 * Records one compartment dip reading for a tour and an order or loading, then asks for
 * compartment data. RequestCompartmentDips checks the input and hands the database work to the
 * private DipDb. DipDb writes one header row in tCompartmentDipReading and one detail row for each
 * vehicle/compartment pair, all under the same reading id. The data request is made only after
 * those rows are written, so the reply has detail rows to fill. Any failure while inserting is
 * logged and returns 0 instead of an id.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.Work;

namespace DortaRia.Core.Compartments
{
    /// <summary>Dip readings of compartments (tCompartmentDipReading with one detail per compartment).</summary>
    public static class CompartmentDipManager
    {
        /// <summary>
        /// Records a dip reading of the compartments (by vehicle) for the tour and the order or
        /// loading (extId) and asks the registers that report compartment levels for them. The
        /// detail rows wait for the register reply (no reply date yet). Returns the reading id, 0
        /// when there was nothing to read.
        /// </summary>
        public static int RequestCompartmentDips(IWorkContext workContext, Dictionary<int, ISet<int>> compartmentsByVehicle,
            CompartmentDipReadingType type, int tourId, int extId)
        {
            // A null dictionary, or one where every set is null or empty, returns 0 with no
            // database access. For example {5: {}} gives 0. A null set fails the `?.Count > 0`
            // test because a null compared to 0 is false.
            if (compartmentsByVehicle == null || !compartmentsByVehicle.Any(v => v.Value?.Count > 0))
                return 0;
            int readingId;
            try
            {
                // If the insert throws, the exception is logged and 0 is returned, so the data
                // request below is never made.
                readingId = new DipDb(workContext).Insert(compartmentsByVehicle, type, tourId, extId);
            }
            catch (Exception e)
            {
                Log.Error(e);
                return 0;
            }
            // This runs only after the rows exist. If there is no manager, or Create returns null,
            // no request is sent and the reading id is still returned.
            workContext.GlobalCompartmentDataManager?.Create(false)?.RequestCompartmentData();
            return readingId;
        }

        private class DipDb : DbBase
        {
            public DipDb(IWorkContext context) : base(context.DB)
            {
            }

            public int Insert(Dictionary<int, ISet<int>> compartmentsByVehicle, CompartmentDipReadingType type, int tourId, int extId)
            {
                int id;
                using (var select = CreateSelect())
                {
                    select.SELECT(tCompartmentDipReading.id);
                    select.WHERE().EQUAL(tCompartmentDipReading.deviceID, DeviceId).AND().EQUAL(tCompartmentDipReading.sessID, SessId);
                    // The new id is the highest id already used by this device and session, plus
                    // one. With no rows yet, DefaultIfEmpty(0) gives 0 + 1 = 1; existing ids 1, 2
                    // and 4 give 5.
                    id = select.ExecuteQuerySingleColumn<int>().DefaultIfEmpty(0).Max() + 1;
                }

                using (var insert = CreateInsert(DBTables.tCompartmentDipReading))
                {
                    insert.Set(tCompartmentDipReading.deviceID, DeviceId);
                    insert.Set(tCompartmentDipReading.sessID, SessId);
                    insert.Set(tCompartmentDipReading.id, id);
                    insert.Set(tCompartmentDipReading.tourID, tourId);
                    // The reading type is stored as its byte value.
                    insert.Set(tCompartmentDipReading.type, (byte)type);
                    insert.Set(tCompartmentDipReading.extID, extId);
                    insert.SetCurrentDate(tCompartmentDipReading.changeDate);
                    insert.Run();
                }

                foreach (var vehicle in compartmentsByVehicle)
                {
                    // A vehicle whose set is null is treated as having no compartments, so it gets
                    // no detail rows, but the header row has already been written.
                    foreach (var compartmentId in vehicle.Value ?? new HashSet<int>())
                    {
                        using (var insert = CreateInsert(DBTables.tCompartmentDipReadingDetail))
                        {
                            insert.Set(tCompartmentDipReadingDetail.deviceID, DeviceId);
                            insert.Set(tCompartmentDipReadingDetail.sessID, SessId);
                            insert.Set(tCompartmentDipReadingDetail.compartmentDipReadingID, id);
                            insert.Set(tCompartmentDipReadingDetail.kfzID, vehicle.Key);
                            insert.Set(tCompartmentDipReadingDetail.compartmentID, compartmentId);
                            // The dip value starts at 0. No reply date is set here; the detail row
                            // waits for the register's answer.
                            insert.Set(tCompartmentDipReadingDetail.dipValue, 0m);
                            insert.SetCurrentDate(tCompartmentDipReadingDetail.changeDate);
                            insert.Run();
                        }
                    }
                }
                // The same id is used for the header and every detail row, which links them
                // together.
                return id;
            }
        }
    }
}
