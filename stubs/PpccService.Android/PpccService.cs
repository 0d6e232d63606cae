// Stands in for the PPCC service's Android service (the class the app starts, not in the slice). It runs the
// PPCC service stand-in (PpccServiceCore) while it lives and answers the app's broadcasts: stop, upload the
// pending tasks, back up the configuration. The PPCC shares the app's external files folder (its settings,
// the database); the company server is the folder named by DORTARIA_SERVER (else "server" in that folder).
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using DortaRia.Mobile.Ppcc.Core.Bluetooth;

namespace DortaRia.Mobile.Ppcc.Shared
{
    [Service]
    public class PpccService : Service
    {
        private const string ActionStop = "com.jaldero.ppccservice.stop";
        private const string ActionStopped = "com.jaldero.ppccservice.stopped";
        private const string ActionUploadPendingTasks = "com.jaldero.ppccservice.upload_pending_tasks";
        private const string ActionUploadPendingTasksDone = "com.jaldero.ppccservice.upload_pending_tasks_done";
        private const string ActionBackupData = "com.jaldero.ppccservice.backup_data";

        private PpccServiceCore _core;
        private Receiver _receiver;

        public override void OnCreate()
        {
            base.OnCreate();
            var dataFolder = GetExternalFilesDir(null).AbsolutePath;
            var serverFolder = System.Environment.GetEnvironmentVariable("DORTARIA_SERVER");
            if (string.IsNullOrEmpty(serverFolder))
                serverFolder = Path.Combine(dataFolder, "server");
            _core = new PpccServiceCore(dataFolder, serverFolder, Path.Combine(dataFolder, "print"));
            // The PPCC lists the devices paired with the phone's Bluetooth adapter.
            _core.BondedDevices = () => Android.Bluetooth.BluetoothAdapter.DefaultAdapter.BondedDevices
                .Select(d => new BluetoothBondDevice { Name = d.Name, Address = Convert.ToInt64(d.Address.Replace(":", ""), 16) });
            _core.Start();

            _receiver = new Receiver(this);
            var filter = new IntentFilter(ActionStop);
            filter.AddAction(ActionUploadPendingTasks);
            filter.AddAction(ActionBackupData);
            RegisterReceiver(_receiver, filter);
        }

        public override void OnDestroy()
        {
            if (_receiver != null)
                UnregisterReceiver(_receiver);
            _receiver = null;
            StopCore();
            base.OnDestroy();
        }

        private void StopCore()
        {
            _core?.Stop();
            _core = null;
        }

        private void OnBroadcast(Intent intent)
        {
            switch (intent.Action)
            {
                case ActionStop:
                    StopCore();
                    StopSelf();
                    SendBroadcast(new Intent(ActionStopped));
                    break;
                case ActionUploadPendingTasks:
                    var core = _core;
                    Task.Run(() =>
                    {
                        core?.UploadPendingTasks(TimeSpan.FromMinutes(3));
                        SendBroadcast(new Intent(ActionUploadPendingTasksDone));
                    });
                    break;
                case ActionBackupData:
                    PpccServiceCore.BackupConfiguration();
                    break;
            }
        }

        private class Receiver : BroadcastReceiver
        {
            private readonly PpccService _service;

            public Receiver(PpccService service)
            {
                _service = service;
            }

            public override void OnReceive(Context context, Intent intent) => _service.OnBroadcast(intent);
        }
    }
}
