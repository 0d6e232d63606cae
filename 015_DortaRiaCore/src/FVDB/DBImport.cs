using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Core.FVDB
{
    /// <summary>
    /// The data versions installed on the device (tVersion) as the PPCC sees them: which data the
    /// device must have before it can work, and telling the PPCC what is installed so the server
    /// sends only newer data.
    /// </summary>
    public class DataVersionManager
    {
        /// <summary>Data a device cannot work without.</summary>
        public static readonly VersionTyp[] RequiredData = { VersionTyp.Grunddaten, VersionTyp.Devicedaten, VersionTyp.Fahrer };

        private readonly FahrverkDB _db;

        public DataVersionManager(FahrverkDB db)
        {
            _db = db;
        }

        public bool AllDataLoaded()
        {
            var installed = _db.Version.GetVersionsInfos();
            return RequiredData.All(t => installed.Any(v => v.typ == t && v.VersionsNr >= 0));
        }

        /// <summary>Sends the installed versions to the PPCC; returns its task id (0 without PPCC).</summary>
        public int PublishVersions()
        {
            var versions = _db.Version.GetVersionsInfos()
                .Select(v => new DataVersion((DataTyp)(int)v.typ, v.ExtID, v.VersionsNr)).ToArray();
            return _db.PPCCManage?.SetInstalledDataVersions(versions) ?? 0;
        }

        /// <summary>Asks the server again for the data of this type, as if none were installed.</summary>
        public int RequestUpdate(VersionTyp typ) =>
            _db.PPCCManage?.ForceUpdateRequestWith(new[] { new DataVersion((DataTyp)(int)typ, 0, DataVersion.NotInstalledVersionNumber) }) ?? 0;
    }

    /// <summary>Data the device gets from the server through the PPCC.</summary>
    public class DBImport
    {
        private readonly FahrverkDB _db;

        public DBImport(FahrverkDB db)
        {
            _db = db;
            VersManager = new DataVersionManager(db);
        }

        public DataVersionManager VersManager { get; }

        /// <summary>Requests the drivers from the server anew; false when the request could not be made.</summary>
        public bool LoadFahrer() => VersManager.RequestUpdate(VersionTyp.Fahrer) > 0;

        /// <summary>
        /// Requests the list of free devices from the server anew and returns the devices known so
        /// far (the devices other than this one in tDevice with their vehicle); the server's list
        /// arrives with the device data update.
        /// </summary>
        public List<FreeDevice> LoadFreeDeviceList(Action<int> refreshStatus, DeviceSelectionColumn sortColumn)
        {
            int taskId = VersManager.RequestUpdate(VersionTyp.FreeDevices);
            Log.Event("LoadFreeDeviceList", "task", taskId.ToString());
            return ReadDevices(sortColumn, _db.GetDeviceID());
        }

        /// <summary>Like LoadFreeDeviceList, with this device among them (to change to another device).</summary>
        public List<FreeDevice> LoadAllDeviceList(Action<int> refreshStatus, DeviceSelectionColumn sortColumn)
        {
            int taskId = VersManager.RequestUpdate(VersionTyp.FreeDevices);
            Log.Event("LoadAllDeviceList", "task", taskId.ToString());
            return ReadDevices(sortColumn, null);
        }

        private List<FreeDevice> ReadDevices(DeviceSelectionColumn sortColumn, int? exceptDeviceId)
        {
            var devices = new List<FreeDevice>();
            using (var select = DBStructure.DBManageTable.SQLCommandBuilderHelper.GetSelect(_db.GetDBConnection()))
            {
                select.SelectJoints(DBStructure.tDevice.id, DBStructure.tDevice.bez, DBStructure.tKFZ.kfzNr, DBStructure.tKFZ.kennz, DBStructure.tKFZ.bez);
                select.JOIN(DBStructure.DBTables.tDevice, SQL.Join.LeftOuter, DBStructure.DBTables.tKFZ).EQUAL(DBStructure.tDevice.kfzID, DBStructure.tKFZ.id);
                if (exceptDeviceId != null)
                    select.WHERE().NOTEQUAL(DBStructure.tDevice.id, exceptDeviceId.Value);
                select.ORDERBY(DBStructure.tDevice.id, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        devices.Add(new FreeDevice(sortColumn)
                        {
                            Id = reader.GetInt32(DBStructure.tDevice.id, 0),
                            VehicleName = reader.GetString(DBStructure.tKFZ.bez, reader.GetString(DBStructure.tDevice.bez, "")),
                            VehicleNr = reader.GetString(DBStructure.tKFZ.kfzNr, ""),
                            LicensePlate = reader.GetString(DBStructure.tKFZ.kennz, ""),
                        });
                    }
                }
            }

            return devices;
        }
    }
}
