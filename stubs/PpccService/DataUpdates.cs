// Stand-in for the PPCC service's data update from the company server: the server keeps each data package as
// plain XML in <server>/data (company-wide) or <server>/data/device<id> (one device's), named
// <DataTyp>_<ExternalID>_<Version>.xml. Looking for updates, the PPCC compares the server's versions with the
// versions the app reported installed, downloads each newer package the way the server makes it (a DataSet
// written with its schema, zipped with the PPCC's ZIP password) into its update folder, and lists the
// downloaded packages for the app to import (UpdateGet), reporting its steps as device update task events. A
// device with no id yet gets only company-wide data. A registered device also gets the server's record of it
// (EventDeviceServerInfo): the serial of the tablet registered as it and its session and sale starts, from its row
// in the server's FreeDevices package, and the server's safety check papers (data/SafetyCheck/<vehicle name>.pdf),
// which the PPCC puts into SafetyCheck beside the database.
using System.Data;
using UpdateStatus = DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer.UpdateStatus;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using ICSharpCode.SharpZipLib.Zip;

namespace DortaRia.Mobile.Ppcc.Shared
{
    public partial class PpccServiceCore
    {
        private readonly List<Update> _downloaded = new List<Update>();
        private WorkQueue _updateQueue;

        public string UpdateFolder => Path.Combine(Config.PathStorageCard, "updates");
        private string ServerDataFolder => Path.Combine(ServerFolder, "data");

        private WorkQueue UpdateQueue => _updateQueue ??= new WorkQueue("PPCC update", (int)UpdateStatus.Queue,
            (int)UpdateStatus.Error_Canceled, WorkUpdateTask);

        /// <summary>
        /// Queues a look for updates; the forced versions count as not installed. Without a device id,
        /// initializing reports the registration as outstanding.
        /// </summary>
        private int LookForUpdates(DataVersion[] forced, bool initialize = false) =>
            Queue(UpdateQueue, new ServiceTask(new UpdateLook(forced ?? new DataVersion[0], initialize),
                s => EventUpdate.TaskEnded((UpdateStatus)s), s => EventUpdate.TaskError((UpdateStatus)s),
                (t, s) => EventManager.SendEvent(new EventUpdate(t.TaskID, (UpdateStatus)s))));

        private sealed record UpdateLook(DataVersion[] Forced, bool Initialize);

        private (int, Action) WorkUpdateTask(ITask task)
        {
            var look = (UpdateLook)((ServiceTask)task).Request;
            var deviceId = Config.Settings.Device.DeviceId;
            if (look.Initialize && deviceId <= 0)
            {
                Step(DeviceUpdateTask.UpdateFilesFinishedWithError);
                return ((int)UpdateStatus.InitializeDataVersions_RegistrationOutstanding, null);
            }

            Step(DeviceUpdateTask.WaitForUpdates);
            if (deviceId > 0)
            {
                SendDeviceServerInfo(deviceId);
                DownloadSafetyCheckPapers();
            }

            var newer = ServerPackages(deviceId)
                .Where(p => look.Forced.Any(f => f.DataTyp == p.Typ) || p.VersionTo > Installed(p.Typ, p.ExternalID))
                .ToList();
            lock (_downloaded)
                newer.RemoveAll(p => _downloaded.Any(d => !d.Processed && d.Typ == p.Typ && d.ExternalID == p.ExternalID && d.VersionTo == p.VersionTo));
            if (newer.Count == 0)
            {
                Step(DeviceUpdateTask.DownloadUpdatePackageNoNewVersionFinished);
                Step(DeviceUpdateTask.UpdateFilesFinished);
                return ((int)(look.Forced.Length > 0 ? UpdateStatus.Finished_NoNewUpdate : UpdateStatus.AutoCheck_NoUpdate), null);
            }

            Step(DeviceUpdateTask.DownloadUpdateDataFileReceive);
            Directory.CreateDirectory(UpdateFolder);
            foreach (var package in newer)
            {
                Download(package);
                lock (_downloaded)
                {
                    _downloaded.RemoveAll(d => d.Typ == package.Typ && d.ExternalID == package.ExternalID);
                    _downloaded.Add(package);
                }
            }
            Step(DeviceUpdateTask.UpdateFilesFinished);
            return ((int)UpdateStatus.Finished, null);
        }

        /// <summary>The device's row in the server's FreeDevices package (columns serial, sessStart, verkStart, registrationDate).</summary>
        private void SendDeviceServerInfo(int deviceId)
        {
            var file = Directory.Exists(ServerDataFolder) ? Directory.GetFiles(ServerDataFolder, DataTyp.FreeDevices + "_*.xml").FirstOrDefault() : null;
            if (file == null) return;
            var data = new DataSet();
            data.ReadXml(file);
            var row = data.Tables["tDevice"]?.Rows.Cast<DataRow>().FirstOrDefault(r => r["id"].ToString() == deviceId.ToString());
            if (row == null) return;
            string Value(string column) => row.Table.Columns.Contains(column) && !row.IsNull(column) ? row[column].ToString() : null;
            EventManager.SendEvent(new EventDeviceServerInfo
            {
                Serial = Value("serial"),
                SessionStart = int.TryParse(Value("sessStart"), out var session) ? session : 0,
                SaleStart = int.TryParse(Value("verkStart"), out var sale) ? sale : 0,
                LastRegistrationDate = DateTime.TryParse(Value("registrationDate"), out var registered) ? registered : null,
                EventDate = DateTime.Now
            });
        }

        private void DownloadSafetyCheckPapers()
        {
            var papers = Path.Combine(ServerDataFolder, "SafetyCheck");
            if (!Directory.Exists(papers)) return;
            var target = Path.Combine(Path.GetDirectoryName(Settings.DBPath), "SafetyCheck");
            Directory.CreateDirectory(target);
            foreach (var paper in Directory.GetFiles(papers, "*.pdf"))
                File.Copy(paper, Path.Combine(target, Path.GetFileName(paper)), true);
        }

        private static void Step(DeviceUpdateTask step) => EventManager.SendEvent(new EventDeviceUpdateTask(step));

        private int Installed(DataTyp typ, int externalId) =>
            InstalledDataVersions?.FirstOrDefault(v => v.DataTyp == typ && v.ExternalID == externalId)?.InstalledVersion
            ?? DataVersion.NotInstalledVersionNumber;

        /// <summary>The server's packages for the device; the source file stands in FileName until downloaded.</summary>
        private IEnumerable<Update> ServerPackages(int deviceId)
        {
            var folders = new List<string> { ServerDataFolder };
            if (deviceId > 0)
                folders.Add(Path.Combine(ServerDataFolder, "device" + deviceId));
            foreach (var file in folders.Where(Directory.Exists).SelectMany(f => Directory.GetFiles(f, "*.xml")))
            {
                var name = Path.GetFileNameWithoutExtension(file).Split('_');
                if (name.Length != 3 || !Enum.TryParse(name[0], out DataTyp typ))
                    continue;
                var externalId = int.Parse(name[1]);
                yield return new Update(typ, externalId, Installed(typ, externalId), int.Parse(name[2]),
                    File.GetLastWriteTime(file), 0, null, file);
            }
        }

        /// <summary>Makes the server's update file of the package: its tables with their schema, zipped.</summary>
        private void Download(Update package)
        {
            var data = new DataSet();
            data.ReadXml(package.FileName, XmlReadMode.InferTypedSchema);
            var typed = new DataSet(data.DataSetName);
            foreach (DataTable table in data.Tables)
            {
                var copy = table.Clone();
                foreach (DataColumn column in copy.Columns)
                    if (column.DataType != typeof(string) && column.DataType != typeof(DateTime) && column.DataType != typeof(decimal)
                        && column.DataType != typeof(bool))
                        column.DataType = column.DataType == typeof(double) || column.DataType == typeof(float) ? typeof(decimal) : typeof(int);
                foreach (DataRow row in table.Rows)
                    copy.ImportRow(row);
                typed.Tables.Add(copy);
            }

            var entryName = Path.GetFileName(package.FileName);
            var zip = Path.Combine(UpdateFolder, Path.ChangeExtension(entryName, ".zip"));
            using (var file = File.Create(zip))
            using (var stream = new ZipOutputStream(file) { Password = Settings.ZIPPassword })
            {
                stream.PutNextEntry(new ZipEntry(entryName) { DateTime = package.LoadDate });
                typed.WriteXml(stream, XmlWriteMode.WriteSchema);
                stream.CloseEntry();
            }
            package.ZIPFilePath = zip;
            package.FileName = entryName;
        }

        /// <summary>
        /// The downloaded packages the choice asks for: new ones (not installed yet, as the app reported) and
        /// old ones, each initial (a full load) or not.
        /// </summary>
        private UpdateFile[] GetUpdates(UpdateChoice choice)
        {
            lock (_downloaded)
            {
                foreach (var update in _downloaded)
                    update.Processed = Installed(update.Typ, update.ExternalID) >= update.VersionTo;
                return _downloaded
                    .Where(u => choice.HasFlag(u.Processed
                        ? (u.IsInitialData ? UpdateChoice.OldInitialData : UpdateChoice.OldNonInitialData)
                        : (u.IsInitialData ? UpdateChoice.NewInitialData : UpdateChoice.NewNonInitialData)))
                    .Select(u => new UpdateFile(u.ZIPFilePath, new[] { u }))
                    .ToArray();
            }
        }
    }
}
