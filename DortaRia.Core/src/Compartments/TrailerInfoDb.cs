/*
 * Loads trailer data for one vehicle, for the current device, or for a tour on the current device.
 * The queries are built by column setup on the info classes. Single-vehicle and device loads then
 * pass through a step that can pre-fill each trailer's hubometer from the last recorded GPS
 * odometer value. Tour trailers skip that step.
 */
using System.Collections.Generic;
using System.Linq;
using FvFramework;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using static DortaRia.Core.FVDB.SQL.SqlSelectHelper;

namespace DortaRia.Core.Compartments
{
    public static class TrailerInfoDb
    {

        public static TrailerInfo LoadTrailer(int kfzId)
        {
            var dbConnection = FvRegistry.Resolve<IDBManager>().GetDBConnection();
            using (var sqlSelect = GetSelect(dbConnection))
            {
                TrailerInfo.ConfigureSqlColumnsAndJoins(sqlSelect);
                sqlSelect.WHERE().EQUAL(tKFZ.id, kfzId);
                // Yields null when no vehicle has this id.
                return LoadTrailerHubometers(sqlSelect.ExecuteQuery<TrailerInfo>()).FirstOrDefault();
            }
        }

        public static List<TrailerInfo> LoadTrailers()
        {
            // The registered device info supplies the device id that scopes the trailer setup
            // rows.
            KfzDeviceInfo kfzDeviceInfo = FvRegistry.Resolve<KfzDeviceInfo>();

            var dbConnection = FvRegistry.Resolve<IDBManager>().GetDBConnection();
            using (var sqlSelect = GetSelect(dbConnection))
            {
                TrailerInfo.ConfigureSqlColumnsAndJoins(sqlSelect);
                sqlSelect.WHERE().EQUAL(tDeviceTrailerSetup.deviceID, kfzDeviceInfo.DeviceID);
                return LoadTrailerHubometers(sqlSelect.ExecuteQuery<TrailerInfo>());
            }
        }

        public static List<TourTrailerInfo> LoadTourTrailers(int tourID)
        {
            KfzDeviceInfo kfzDeviceInfo = FvRegistry.Resolve<KfzDeviceInfo>();

            var dbConnection = FvRegistry.Resolve<IDBManager>().GetDBConnection();
            using (var sqlSelect = GetSelect(dbConnection))
            {
                TourTrailerInfo.ConfigureSqlColumnsAndJoins(sqlSelect);
                sqlSelect.WHERE().EQUAL(tTourTrailerSetup.deviceID, kfzDeviceInfo.DeviceID)
                                 .AND().EQUAL(tTourTrailerSetup.tourID, tourID);
                // Tour trailers are returned as queried, without a hubometer lookup.
                return sqlSelect.ExecuteQuery<TourTrailerInfo>();
            }
        }

        private static List<TrailerInfo> LoadTrailerHubometers(List<TrailerInfo> trailers)
        {
            IWorkContext workContext = UI.Resolve<IWorkContext>();
            // Pre-filling happens only when mileage entry is not enforced. Otherwise Hubometer
            // keeps whatever the query loaded.
            if (!workContext.DB.svz.EnforceMileageEntry)
            {
                foreach (TrailerInfo trailer in trailers)
                {
                    // The last mileage value is filtered by extID3 matching the trailer's vehicle
                    // id and cast to decimal. Trailers are updated in place, and the same list is
                    // returned.
                    trailer.Hubometer = (decimal)workContext.DB.gpsDB.GetLastValue(GPSInfoTyp.Kilometerstand, tGPSInfo.extID1, where =>
                    {
                        where.EQUAL(tGPSInfo.extID3, trailer.TrailerVehicleId);
                    });
                }
            }
            return trailers;
        }

    }
}
