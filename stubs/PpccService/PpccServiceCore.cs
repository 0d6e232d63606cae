// Stand-in for the PPCC service the app starts (PpccService): the in-process service that drives the
// meter registers, the printer and GPS and does the file transfer to the company server. It registers
// its handler with PpccSendReceivePorts and answers each request from the request and the state it
// holds; the register, printer, GPS and server are simulated with folders and a given position, Bluetooth's
// paired devices are the host's and the address chosen for each device is kept in a file.
// It needs no Android: a thin Android Service named PpccService starts and stops it.
using DortaRia.Common.Geo.Classes;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.Bluetooth;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.CustomerImages;
using DortaRia.Mobile.Ppcc.Core.FileTransfer;
using DortaRia.Mobile.Ppcc.Core.Interfaces;
using DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Bluetooth;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Client;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Print;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.SerialPort;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.ManageTasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.TourOptimization;
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;

namespace DortaRia.Mobile.Ppcc.Shared
{
    public partial class PpccServiceCore : IEventClient, IDisposable
    {
        private readonly HashSet<Type> _registeredEvents = new HashSet<Type>();
        private readonly WorkQueue _registerQueue;
        private readonly WorkQueue _transferQueue;
        private readonly WorkQueue _printerQueue;
        private readonly object _lock = new object();
        private volatile bool _running;
        private GPS _position;
        private List<MapPoint> _storedGps;
        private decimal _kilometerMileage;
        private FTPInfo _ftpInfo;

        /// <param name="dataFolder">The PPCC's folder; the company configuration (Config) lives here.</param>
        /// <param name="serverFolder">Stands for the company server: uploads land in its "upload" folder,
        /// customer images are read from its "customerimages" folder.</param>
        /// <param name="printFolder">Each printed document is written here as a file.</param>
        public PpccServiceCore(string dataFolder, string serverFolder, string printFolder)
        {
            Config.SettingsPathDefault = dataFolder;
            Config.ClearMemoryCopy();
            ServerFolder = serverFolder;
            PrintFolder = printFolder;
            BluetoothAddressFile = Path.Combine(dataFolder, "bluetooth.txt");
            ReadRegisterData();
            Settings = new PPCCSettings
            {
                DBPath = Path.Combine(dataFolder, "lagerverk.dll"),
                ZIPPassword = Config.Password,
                XMLReadSpeed = 100,
                XMLImageReadSpeed = 100
            };
            _registerQueue = new WorkQueue("PPCC register", (int)TaskMeasuringSystemStatus.Queue,
                (int)TaskMeasuringSystemStatus.Error_Canceled, WorkRegisterTask);
            _transferQueue = new WorkQueue("PPCC transfer", (int)UploadStatus.Queue, (int)UploadStatus.Error_Canceled, WorkTransferTask);
            // The printer reports in the words EventPrint knows: it checks its connection until printed.
            _printerQueue = new WorkQueue("PPCC printer", (int)TaskPrinterStatus.CheckZebraConnection, (int)TaskPrinterStatus.Error_Canceled, WorkPrintTask);
        }

        public PPCCVersion Version { get; set; } = new PPCCVersion(new Version(3, 0, 0, 0));
        public PPCCSettings Settings { get; set; }
        public string ServerFolder { get; }
        public string UploadFolder => Path.Combine(ServerFolder, "upload");
        public string PrintFolder { get; }
        /// <summary>The Bluetooth address chosen for each device type, a "Printer=address" line each.</summary>
        public string BluetoothAddressFile { get; }
        /// <summary>The devices paired with the host's Bluetooth adapter; none when not set.</summary>
        public Func<IEnumerable<BluetoothBondDevice>> BondedDevices { get; set; }
        public string ClientName { get; private set; }
        public bool UserLoggedIn { get; private set; }
        public ExternalScannerResponseType? LastScannerResponse { get; private set; }
        public SvzSettingsList SvzSettings { get; private set; }
        public DataVersion[] InstalledDataVersions { get; private set; }

        /// <summary>
        /// Time the simulated register takes for each step of a delivery.
        /// </summary>
        public TimeSpan StepTime { get; set; } = TimeSpan.FromMilliseconds(100);

        public void Start()
        {
            _running = true;
            EventManager.RegisterEventClient(this, true);
            PpccSendReceivePorts.RegisterMessageToPpccHandler(Receive);
        }

        public void Stop()
        {
            _running = false;
            PpccSendReceivePorts.UnregisterMessageToPpccHandler();
            EventManager.DeregisterEventClient(this);
            _registerQueue.Stop();
            _transferQueue.Stop();
            _printerQueue.Stop();
            _updateQueue?.Stop();
        }

        public void Dispose() => Stop();

        /// <summary>
        /// Waits until no upload is queued any more; false when the timeout came first.
        /// </summary>
        public bool UploadPendingTasks(TimeSpan timeout) => _transferQueue.WaitUntilEmpty(timeout);

        /// <summary>
        /// The position the GPS receiver reports from now on; stored while the app has storing on.
        /// </summary>
        public void SetPosition(double latitude, double longitude)
        {
            lock (_lock)
            {
                var now = DateTime.Now;
                _position = new GPS
                {
                    Latitude = (decimal)latitude, Longitude = (decimal)longitude, GPSDateTime = now,
                    Quality = GPSQuality.GPS, SatelliteCount = 8
                };
                _storedGps?.Add(new MapPoint(latitude, longitude));
            }
        }

        /// <summary>
        /// Keeps a copy of the configuration file beside it; returns the copy's path, or null
        /// when there is no configuration yet.
        /// </summary>
        public static string BackupConfiguration()
        {
            if (!Config.Exists) return null;
            var backup = Config.SettingsFilePath + ".backup";
            File.Copy(Config.SettingsFilePath, backup, true);
            return backup;
        }

        /// <summary>
        /// Puts the last backup back in place; false when there is none.
        /// </summary>
        public static bool RestoreConfiguration()
        {
            var backup = Config.SettingsFilePath + ".backup";
            if (!File.Exists(backup)) return false;
            File.Copy(backup, Config.SettingsFilePath, true);
            Config.ClearMemoryCopy();
            return true;
        }

        #region Requests

        private void Receive(object message)
        {
            object reply = null;
            try
            {
                reply = Answer(message);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "PPCC stand-in could not answer " + message);
            }

            // Messages the PPCC only takes note of get no reply; PPCCManager reads null for them.
            if (reply != null)
                PpccSendReceivePorts.SendMessageFromPpcc(reply);
        }

        private object Answer(object message)
        {
            switch (message)
            {
                case SmallMsg smallMsg:
                    return Answer(smallMsg);
                case TaskMSysBase task:
                    _registerQueue.Add(task);
                    return task.TaskID;
                case IPpccCmdList[] list:
                    return SetInstalledDataVersions(list);
                case ForceUpdateRequestWith force:
                    return LookForUpdates(force.Versions);
                case UpdateGet get:
                    return GetUpdates(get.UpdateChoice);
                case RegisterForEvent register:
                    var type = register.GetEventTypeOrNull();
                    if (type == null) return false;
                    lock (_registeredEvents) _registeredEvents.Add(type);
                    return true;
                case SetPpccClientName name:
                    ClientName = name.ClientName;
                    return null;
                case UserLoggedIn loggedIn:
                    UserLoggedIn = loggedIn.IsUserLoggedIn;
                    return null;
                case Device device:
                    Config.Settings.Device.DeviceId = device.DeviceId;
                    Config.Save();
                    return null;
                case FileUpload upload:
                    return Upload(upload.FilePath, upload.FileNameOnServer);
                case PrintData print:
                    // EventPrint counts every status but NotQueued, Queue, Transfer and the connection checks as an
                    // end, so the task ends once, when printed.
                    return Queue(_printerQueue, new ServiceTask(print,
                        s => s != (int)TaskPrinterStatus.NotQueued && EventPrint.TaskEnded((TaskPrinterStatus)s), s => EventPrint.TaskError((TaskPrinterStatus)s),
                        (t, s) => EventManager.SendEvent(new EventPrint(t.TaskID, (TaskPrinterStatus)s))));
                case PrinterConnectRequest _:
                    var connected = Directory.Exists(PrintFolder) || Directory.CreateDirectory(PrintFolder).Exists;
                    EventManager.SendEvent(new EventPrinterConnectionStatus(TypSerialPort.Dummy, connected ? CanConnect.Yes : CanConnect.No_UnknownReason));
                    return connected;
                case PrinterDisconnectRequest _:
                    return null;
                case RequestGPS request:
                    return Gps(request.MaxOld);
                case StoreGps store:
                    return StoreGps(store.Activate);
                case SetKilometerMileage mileage:
                    lock (_lock) _kilometerMileage = mileage.KilometerMileage;
                    return null;
                case FTPInfo ftpInfo:
                    _ftpInfo = ftpInfo;
                    return null;
                case SvzSettingsList svzSettings:
                    SvzSettings = svzSettings;
                    return null;
                case SendResponseToExternalScanner response:
                    LastScannerResponse = response.Response;
                    return null;
                case BluetoothEmptyMsg _:
                    return (BondedDevices?.Invoke() ?? Enumerable.Empty<BluetoothBondDevice>()).ToList();
                case BluetoothAddressGet get:
                    return BluetoothAddresses().TryGetValue(get.DeviceType.ToString(), out var address) ? address : BluetoothAddressGet.BluetoothAddressNull;
                case BluetoothAddressSet set:
                    var addresses = BluetoothAddresses();
                    addresses[set.DeviceType.ToString()] = set.Address;
                    File.WriteAllLines(BluetoothAddressFile, addresses.Select(a => $"{a.Key}={a.Value}"));
                    return null;
                case HasRegisterFeature feature:
                    return RegisterOf(feature.MSysId) != null && RegisterFeatures.Contains(feature.RegisterFeature);
                case TaskCancel cancel:
                    TaskLogger.GetTaskById(cancel.TaskId)?.Abort();
                    return null;
                case GetCustomerImagesRequest images:
                    return Queue(_transferQueue, FileTransferTask(images));
                case DownloadCustomerImageRequest download:
                    return Queue(_transferQueue, FileTransferTask(download));
                case OptimizeTourRequest optimize:
                    return Optimize(optimize.Trip);
                default:
                    // Requests for devices and servers this stand-in has not (Bluetooth pairing, receipt
                    // signing, data updates, ...) go unanswered, so the app
                    // takes its fallback value.
                    Log.Trace("PPCC stand-in: no answer for " + message.GetType().Name, LogCategory.Ppcc);
                    return null;
            }
        }

        private Dictionary<string, long> BluetoothAddresses() => File.Exists(BluetoothAddressFile)
            ? File.ReadAllLines(BluetoothAddressFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => long.Parse(p[1]))
            : new Dictionary<string, long>();

        private object Answer(SmallMsg message)
        {
            switch (message)
            {
                case SmallMsg.RequestProgramVersion:
                    return Version;
                case SmallMsg.GetPPCCSettings:
                    return Settings;
                case SmallMsg.GetLastEventOfEveryType:
                    return EventManager.GetLastEvents();
                case SmallMsg.GetPPCCStartUp:
                    var deviceId = Config.Settings.Device.DeviceId;
                    return new PPCCStartUp { DeviceID = deviceId, deviceIDOK = deviceId > 0, FTPOK = _ftpInfo != null };
                case SmallMsg.GetDeviceId:
                    return Config.Settings.Device.DeviceId;
                case SmallMsg.RequestLastGPS:
                    return Gps(TimeSpan.MaxValue);
                case SmallMsg.GetKilometerMileage:
                    lock (_lock) return _kilometerMileage;
                case SmallMsg.GetFtpInfo:
                    return _ftpInfo;
                case SmallMsg.AreTotalizerRequestsSupported:
                    return Config.Settings.MeasurementSystemList.AnyRegisterIsUsed();
                case SmallMsg.AnyRegisterNeedsOrderDataForProvidingMSysArticleId:
                    return RegisterFeatures.Contains(RegisterFeature.NeedsOrderDataForProvidingMSysArticleId);
                case SmallMsg.LookForUpdates:
                    return LookForUpdates(null);
                case SmallMsg.InitializeDataVersions:
                    return LookForUpdates(null, true);
                case SmallMsg.ResetConfig:
                    Config.Delete();
                    return null;
                default:
                    // Stop, restart, reset, time sync and the like change nothing in process.
                    return null;
            }
        }

        private int SetInstalledDataVersions(IPpccCmdList[] list)
        {
            InstalledDataVersions = list.OfType<DataVersion>().ToArray();
            return InstalledDataVersions.Length;
        }

        private static int Queue(WorkQueue queue, ITask task)
        {
            queue.Add(task);
            return task.TaskID;
        }

        /// <summary>
        /// Returns -1 when the queue drops the upload because the same file is already waiting.
        /// </summary>
        private int Upload(string filePath, string fileNameOnServer)
        {
            var task = new TaskUpload(filePath, fileNameOnServer);
            _transferQueue.Add(task);
            return task.Status == (int)UploadStatus.NotQueued ? -1 : task.TaskID;
        }

        private GPS Gps(TimeSpan maxOld)
        {
            lock (_lock)
            {
                if (_position == null || DateTime.Now - _position.GPSDateTime > maxOld)
                    return null;
                return new GPS
                {
                    QueryDateTime = DateTime.Now, GPSDateTime = _position.GPSDateTime, Latitude = _position.Latitude,
                    Longitude = _position.Longitude, Quality = _position.Quality, SatelliteCount = _position.SatelliteCount,
                    KilometerMileage = (uint)_kilometerMileage
                };
            }
        }

        private object StoreGps(bool activate)
        {
            lock (_lock)
            {
                if (activate)
                {
                    _storedGps = new List<MapPoint>();
                    return true;
                }
                var stored = _storedGps ?? new List<MapPoint>();
                _storedGps = null;
                return stored;
            }
        }

        #endregion

        #region Transfer and printer

        private static ServiceTask FileTransferTask(object request) =>
            new ServiceTask(request, s => s >= (int)FileTransferStatus.Finished && s != (int)FileTransferStatus.Running,
                s => s > (int)FileTransferStatus.Finished && s != (int)FileTransferStatus.Running);

        private (int, Action) WorkTransferTask(ITask task)
        {
            if (task is TaskUpload upload)
            {
                if (upload.Cancel) return ((int)UploadStatus.Error_Canceled, null);
                if (!File.Exists(upload.FilePath)) return ((int)UploadStatus.Error_FileNotFound, null);
                upload.Status = (int)UploadStatus.Transfer00Percent;
                var target = Path.Combine(UploadFolder, upload.FileNameOnServer);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // The file shows on the server under its name only once it is whole.
                File.Copy(upload.FilePath, target + ".part", true);
                File.Move(target + ".part", target, true);
                return ((int)UploadStatus.Finished, null);
            }

            var transfer = (ServiceTask)task;
            if (transfer.Cancel) return ((int)FileTransferStatus.Error_Canceled, null);
            return transfer.Request is GetCustomerImagesRequest request
                ? FetchCustomerImages(transfer, request)
                : DownloadCustomerImage(transfer, (DownloadCustomerImageRequest)transfer.Request);
        }

        private string CustomerImageFolder => Path.Combine(ServerFolder, "customerimages");

        /// <summary>
        /// The server keeps a customer's images in customerimages/{id}-{pos}/, each file named
        /// {imageId}_{name}.{extension}.
        /// </summary>
        private IEnumerable<(CustomerImage Image, string Path)> ServerImages(string folder)
        {
            if (!Directory.Exists(folder)) yield break;
            foreach (var customerFolder in Directory.GetDirectories(folder))
            {
                var key = Path.GetFileName(customerFolder).Split('-');
                foreach (var file in Directory.GetFiles(customerFolder))
                {
                    var name = Path.GetFileNameWithoutExtension(file).Split('_', 2);
                    yield return (new CustomerImage
                    {
                        Id = int.Parse(name[0]), CustomerId = int.Parse(key[0]), CustomerPos = int.Parse(key[1]),
                        ImageName = name.Length > 1 ? name[1] : null,
                        ModifiedDate = DateTime.Parse(File.GetLastWriteTime(file).ToString("s"))
                    }, file);
                }
            }
        }

        private (int, Action) FetchCustomerImages(ServiceTask task, GetCustomerImagesRequest request)
        {
            var images = ServerImages(CustomerImageFolder)
                .Where(i => request.CustomerKeys.Any(k => k.Id == i.Image.CustomerId && k.Pos == i.Image.CustomerPos))
                .Select(i => i.Image).ToList();
            EventManager.SendEvent(new EventCustomerImagesFetched(task.TaskID, images, true, null));
            return ((int)FileTransferStatus.Finished, null);
        }

        private (int, Action) DownloadCustomerImage(ServiceTask task, DownloadCustomerImageRequest request)
        {
            var found = ServerImages(CustomerImageFolder).FirstOrDefault(i => i.Image.Id == request.CustomerImageId);
            if (found.Path == null)
            {
                EventManager.SendEvent(new EventCustomerImageDownloaded(task.TaskID, FileTransferStatus.Error_FileNotFound, null, null));
                return ((int)FileTransferStatus.Error_FileNotFound, null);
            }

            Directory.CreateDirectory(request.TargetPath);
            var target = Path.Combine(request.TargetPath, (request.ImageName ?? request.CustomerImageId.ToString()) + Path.GetExtension(found.Path));
            File.Copy(found.Path, target, true);
            found.Image.ImageContent = File.ReadAllBytes(target);
            EventManager.SendEvent(new EventCustomerImageDownloaded(task.TaskID, FileTransferStatus.Success, found.Image, target));
            return ((int)FileTransferStatus.Success, null);
        }

        /// <summary>
        /// The printer writes each document to PrintFolder as print_{taskId}.prn.
        /// </summary>
        private (int, Action) WorkPrintTask(ITask task)
        {
            var printTask = (ServiceTask)task;
            var print = (PrintData)printTask.Request;
            if (printTask.Cancel) return ((int)TaskPrinterStatus.Error_Canceled, null);

            var data = print.Data ?? (print.PrintFile != null && File.Exists(print.PrintFile) ? File.ReadAllBytes(print.PrintFile) : null);
            if (data == null) return ((int)TaskPrinterStatus.Error_Transfer, null);

            Directory.CreateDirectory(PrintFolder);
            File.WriteAllBytes(Path.Combine(PrintFolder, $"print_{task.TaskID}.prn"), data);
            return ((int)TaskPrinterStatus.Printed, null);
        }

        #endregion

        #region IEventClient

        /// <summary>
        /// Hands on the events of the types the app registered for (or a base of them).
        /// </summary>
        void IEventClient.SendEvent(PPCCEvent ppccEvent)
        {
            bool registered;
            lock (_registeredEvents)
                registered = _registeredEvents.Any(t => t.IsInstanceOfType(ppccEvent));
            if (registered)
                PpccSendReceivePorts.SendMessageFromPpcc(ppccEvent);
        }

        bool IEventClient.Active => _running;

        EventClientStatus IEventClient.GetClientInfo() =>
            new EventClientStatus(1, ClientName == null ? ClientStatus.Connected : ClientStatus.NameSet, 0,
                ClientConnectionType.InProcess, ClientName);

        #endregion
    }
}
