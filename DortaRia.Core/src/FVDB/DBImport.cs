using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Common.DB;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.DB.Export;
using DortaRia.Core.DB.Update;
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using ICSharpCode.SharpZipLib.Zip;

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

    /// <summary>
    /// Data the device gets from the server: the PPCC downloads the packages (zipped DataSets) and
    /// lists them; the app unpacks them and installs their tables, or reads them (free devices).
    /// </summary>
    public class DBImport
    {
        private readonly IImportExportDB _db;

        public DBImport(FahrverkDB db)
        {
            _db = db;
            VersManager = new DataVersionManager(db);
        }

        public DataVersionManager VersManager { get; }

        /// <summary>Requests the drivers from the server anew; false when the request could not be made.</summary>
        public bool LoadFahrer() => VersManager.RequestUpdate(VersionTyp.Fahrer) > 0;

        /// <summary>
        /// Waits for the server's list of free devices (requesting it when none was downloaded) and
        /// returns its devices with their vehicles.
        /// </summary>
        public List<FreeDevice> LoadFreeDeviceList(Action<int> refreshStatus, DeviceSelectionColumn sortColumn)
        {
            new WaitForDataHelper(_db.PPCCManage, DataTyp.FreeDevices, UpdateChoice.FilesUseStatus)
                .WaitForUpdate(() => VersManager.RequestUpdate(VersionTyp.FreeDevices), refreshStatus);
            var update = VersionManager.GetSetup(_db.PPCCManage.GetUpdates(UpdateChoice.FilesUseStatus), DataTyp.FreeDevices);
            var devices = new List<FreeDevice>();
            if (update == null)
                return devices;
            var package = Unpack(update);
            var data = package.ReadDS();
            package.Cleanup();
            var vehicles = data.Tables[nameof(DBTables.tKFZ)]?.Rows.Cast<DataRow>().ToDictionary(r => r[nameof(tKFZ.id)]) ?? new Dictionary<object, DataRow>();
            foreach (DataRow device in data.Tables[nameof(DBTables.tDevice)]?.Rows ?? (IEnumerable)new DataRow[0])
            {
                vehicles.TryGetValue(device[nameof(tDevice.kfzID)], out var vehicle);
                devices.Add(new FreeDevice(sortColumn)
                {
                    Id = (int)device[nameof(tDevice.id)],
                    VehicleName = vehicle?[nameof(tKFZ.bez)] as string ?? device[nameof(tDevice.bez)] as string ?? "",
                    VehicleNr = vehicle?[nameof(tKFZ.kfzNr)] as string ?? "",
                    LicensePlate = vehicle?[nameof(tKFZ.kennz)] as string ?? "",
                });
            }

            return devices;
        }

        /// <summary>Like LoadFreeDeviceList; the server's list is the same for a device change.</summary>
        public List<FreeDevice> LoadAllDeviceList(Action<int> refreshStatus, DeviceSelectionColumn sortColumn) =>
            LoadFreeDeviceList(refreshStatus, sortColumn);

        /// <summary>
        /// Installs the new packages the PPCC has downloaded, one after the other: the export
        /// versions through Nachsenden, the others table by table (rows replace those with the same
        /// id; a full package without ids replaces the table). Each installed version is recorded
        /// and the versions are sent to the PPCC. The free device list is only read, never
        /// installed. Returns the number of packages installed.
        /// </summary>
        public int ImportUpdates(IImportStatusDialog view)
        {
            var updates = _db.PPCCManage.GetUpdates(UpdateChoice.NewUpdates).SelectMany(f => f.UpdatesInFile)
                .Where(u => u.Typ != DataTyp.FreeDevices).OrderBy(u => u.Priority).ToList();
            for (int i = 0; i < updates.Count; i++)
            {
                var update = updates[i];
                Log.Event("ImportUpdate", "update", $"{update.Typ} {update.ExternalID} {update.VersionFrom}->{update.VersionTo}");
                view?.SetStatusText(i + 1, updates.Count, TextMsgNg.FSenden_DatenVerarbeiten);
                var package = Unpack(update);
                if (update.Typ == DataTyp.ExportVersions)
                {
                    var nachsenden = new Nachsenden(_db, view, package, i + 1, updates.Count);
                    nachsenden.Start();
                    nachsenden.ReadData();
                }
                else
                {
                    ImportTables(package.ReadDS(), update.IsInitialData);
                    package.Cleanup();
                }

                _db.Version.SetVersionsInfo(new VersionsInfo((VersionTyp)(int)update.Typ, update.VersionTo, DateTime.Now, update.ExternalID));
                if (_db.IsGpsDbAvailable())
                    _db.VersionLoaded((int)update.Typ, update.VersionTo, update.VersionFrom, _db.GetGpsKmStand());
            }

            if (updates.Count > 0)
                VersManager.PublishVersions();
            return updates.Count;
        }

        private ImportPackage Unpack(Update update)
        {
            var folder = Path.Combine(_db.FtpDir, "import", Path.GetFileNameWithoutExtension(update.ZIPFilePath));
            new FastZip { Password = _db.ZipPassword }.ExtractZip(update.ZIPFilePath, folder, null);
            return new ImportPackage(folder, update.FileName);
        }

        private void ImportTables(DataSet data, bool fullData)
        {
            var conn = _db.GetDBConnection();
            using (var transaction = conn.BeginTransaction())
            {
                foreach (DataTable table in data.Tables)
                {
                    var columnType = Enum.TryParse(table.TableName, out DBTables dbTable) ? DBHelper.GetColumnEnumType(dbTable) : null;
                    if (columnType == null)
                    {
                        Log.Trace("ImportTables: no table " + table.TableName);
                        continue;
                    }

                    var columns = table.Columns.Cast<DataColumn>()
                        .Where(c => Enum.IsDefined(columnType, c.ColumnName))
                        .ToDictionary(c => c, c => (Enum)Enum.Parse(columnType, c.ColumnName));
                    var id = columns.FirstOrDefault(c => c.Value.ToString() == "id");
                    if (id.Key != null || fullData)
                    {
                        using (var delete = new SQLDelete(conn, dbTable))
                        {
                            delete.SetTransaction(transaction);
                            if (id.Key != null)
                                delete.Where.IN(id.Value, table.Rows.Cast<DataRow>().Select(r => r[id.Key]).Distinct().ToList());
                            delete.Execute();
                        }
                    }

                    foreach (DataRow row in table.Rows)
                    {
                        using (var insert = new SqlInsert(conn, dbTable))
                        {
                            insert.SetTransaction(transaction);
                            foreach (var column in columns)
                                insert.Set(column.Value, row.IsNull(column.Key) ? null : row[column.Key]);
                            insert.Run();
                        }
                    }
                }

                transaction.Commit();
            }
        }
    }
}
