/*
 * Reads the device's own row and the vehicle and trailers linked to it. LoadDeviceInfo joins
 * tDevice to tKFZ, reads the first row, and registers the result in FvRegistry, where
 * AllocatedStockDb.Store later resolves the device id. The other methods call LoadDeviceInfo each
 * time, so every call reads the tables again and registers the info again. GetVehicleAndTrailerIds
 * puts the trailers from tDeviceTrailerSetup after the vehicle.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.FVDB
{
    /// <summary>Reads the device (tDevice) and its vehicle and trailers (tKFZ, tDeviceTrailerSetup).</summary>
    public class VehicleDb : DbBase
    {
        public VehicleDb(IDBManager dbManager) : base(dbManager)
        {
        }

        /// <summary>Device and vehicle data; registered for everyone who needs it. Without a device row the ids stay 0.</summary>
        public KfzDeviceInfo LoadDeviceInfo()
        {
            var info = new KfzDeviceInfo();
            try
            {
                using (var select = CreateSelect())
                {
                    select.SelectJoints(tDevice.id, tDevice.bez, tDevice.gebietID, tDevice.firmenID, tDevice.kfzID,
                        tKFZ.kfzNr, tKFZ.kennz, tKFZ.bez, tKFZ.speditionFirmenID, tKFZ.tank);
                    // The left outer join keeps a device row that has no vehicle; the tKFZ fields
                    // then read as null or 0.
                    select.JOIN(DBTables.tDevice, SQL.Join.LeftOuter, DBTables.tKFZ).EQUAL(tDevice.kfzID, tKFZ.id);
                    // Only one device row is read.
                    select.TopSelect = 1;
                    using (var reader = select.Do())
                    {
                        if (reader.Read())
                        {
                            info.DeviceID = reader.GetInt32(tDevice.id, 0);
                            info.DeviceBez = reader.GetString(tDevice.bez, "");
                            info.GebietID = reader.GetInt32(tDevice.gebietID, 0);
                            info.FirmenID = reader.GetInt32(tDevice.firmenID, 0);
                            info.KfzID = reader.GetInt32(tDevice.kfzID, 0);
                            info.VehicleNo = reader.GetString(tKFZ.kfzNr, null);
                            info.Kennzeichen = reader.GetString(tKFZ.kennz, null);
                            info.VehicleName = reader.GetString(tKFZ.bez, null);
                            info.SpeditionsFirmenID = reader.GetInt32(tKFZ.speditionFirmenID, 0);
                            info.TankSize = reader.GetDouble(tKFZ.tank, 0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // After an error the method still continues, registering and returning the fields
                // set before the failure; the rest keep their defaults.
                Log.Error(e);
            }

            // The info is registered on every call, even when no row was read.
            FvRegistry.Register(info);
            return info;
        }

        /// <summary>Number and licence plate of the device's vehicle.</summary>
        public bool GetActiveKfzData(out string vehicleNumber, out string licensePlate)
        {
            var info = LoadDeviceInfo();
            vehicleNumber = info.VehicleNo;
            licensePlate = info.Kennzeichen;
            // This is true only when the device row names a vehicle; the out values can still be
            // null.
            return info.KfzID > 0;
        }

        /// <summary>Licence plate of the device's vehicle, null without one; with the vehicle number in front if asked.</summary>
        public string getActiveKennzeichen(bool withVehicleNumber)
        {
            var info = LoadDeviceInfo();
            if (info.Kennzeichen == null)
                return null;
            // For example, vehicle number "12" with plate "AB-123" gives "12 / AB-123"; with an
            // empty number only the plate is returned.
            return withVehicleNumber && !string.IsNullOrEmpty(info.VehicleNo) ? $"{info.VehicleNo} / {info.Kennzeichen}" : info.Kennzeichen;
        }

        /// <summary>Id, name and licence plate of a vehicle; null if it is unknown.</summary>
        public (int vehicleId, string vehname, string license)? GetVehicleInformation(int vehicleId)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tKFZ.id, tKFZ.bez, tKFZ.kennz);
                select.WHERE().EQUAL(tKFZ.id, vehicleId);
                using (var reader = select.Do())
                {
                    if (!reader.Read())
                        return null;
                    // The id returned is the one passed in, not one read back from the row.
                    return (vehicleId, reader.GetString(tKFZ.bez, ""), reader.GetString(tKFZ.kennz, ""));
                }
            }
        }

        /// <summary>The device's vehicle followed by the trailers attached to it.</summary>
        public List<int> GetVehicleAndTrailerIds()
        {
            var ids = new List<int>();
            var info = LoadDeviceInfo();
            // The vehicle leads the list only when the device has one linked.
            if (info.KfzID > 0)
                ids.Add(info.KfzID);
            using (var select = CreateSelect())
            {
                select.SELECT(tDeviceTrailerSetup.trailerKfzID);
                // Without a device row the device id is 0, and the trailer query filters on 0.
                select.WHERE().EQUAL(tDeviceTrailerSetup.deviceID, info.DeviceID);
                ids.AddRange(select.ExecuteQuerySingleColumn<int>());
            }

            return ids;
        }
    }
}
