/*
 * Runs application start-up behind the splash screen and drives its progress bar. `Load` first
 * makes sure valid settings exist, by retrying, restoring a backup or asking for the company
 * password. It then identifies the device for logging, checks certificates, starts the service and
 * disposes any work context left from before. If the last saved view can be restored, start-up
 * ends there. Otherwise `LoadSettings` registers a fresh `WorkContext` and checks its database,
 * and on success the login view is shown and the splash view model disposed. Each `SetStatusBar`
 * call advances the progress by one step, raising the maximum when the bar is already full.
 */
using MvvmCross.ViewModels;
using DortaRia.Common;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Forms;
using DortaRia.Core.Messsystem;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;
using System;
using System.IO;
using System.Linq;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewModels
{
    public class SplashScreenViewModel : DortaRiaBaseViewModel, ISplashScreenViewModel
    {
        /// <summary>
        /// Prefix that `CheckIPAddress` adds when the string lacks it.
        /// </summary>
        private const string HttpUrlStart = "http://";

        private int _progressMaxValue = 10;
        private string _version;
        private int _progressValue;
        private IWorkContext _workContext;

        /// <summary>
        /// Both progress setters raise `ProgressRatioValue` only when the stored value actually
        /// changed.
        /// </summary>
        public int ProgressMaxValue
        {
            get { return _progressMaxValue; }
            set
            {
                if (SetProperty(ref _progressMaxValue, value))
                    RaisePropertyChanged(nameof(ProgressRatioValue));
            }
        }
        
        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                if (SetProperty(ref _progressValue, value))
                    RaisePropertyChanged(nameof(ProgressRatioValue));
            }
        }

        /// <summary>
        /// A zero maximum yields 0; for example, 3 of 10 gives 0.3.
        /// </summary>
        public double ProgressRatioValue => ProgressMaxValue == 0 ? 0.0d : (double) ProgressValue / ProgressMaxValue;

        public string Version
        {
            get { return _version; }
            private set
            {
                _version = value;
                RaisePropertyChanged(nameof(Version));
            }
        }

        /// <summary>
        /// Invoked before each settings-file retry in `DoValidPpccSettingsExist`.
        /// </summary>
        public Action ConfigureSettingsPathAction { get; set; }

        public void Load()
        {
            Log.Trace("SplashScreenViewModel.Load started");

            // Runs first because the calls below and `LogConfig` read `Config.Settings`.
            DownloadPpccSettings();
            
            var trackerInfo = new System.Collections.Generic.Dictionary<string, string>()
            {
                { "Device serial number ", AppInformation.DeviceSerialNumber },
            };

            Log.Identify(AppInformation.GetUserIdentifier(), trackerInfo);

            UI.Resolve<ICertificateChecker>().CheckIfHttpsCertificateIsRequiredAndAccessible();
            UI.Resolve<IPpccServiceManager>().StartPpccService();

            // A leftover work context is disposed and dropped; a dispose failure is only logged,
            // so start-up continues.
            if (UI.TryResolve(out _workContext))
            {
                try
                {
                    Log.Event("DisposingOldWorkContext");
                    _workContext.Dispose();
                }
                catch (Exception ex)
                {
                    Log.Event("ErrorDisposingOldWorkContext", "Error", ex.Message);
                }

                _workContext = null;
            }

            if (ViewStateSaver.IsClearLastViewRequired)
            {
                Log.Event("Deleting lastView");
                ViewStateSaver.DeleteViewState();
            }

            // `Dispose` is passed as a callback. On success `Load` returns without showing login
            // or disposing itself, while `NotSuccessful` and `NoSavedView` both fall through to a
            // fresh start.
            switch (ViewStateSaver.LoadViewState(Dispose))
            {
                case LoadViewStateResult.Successful:
                    RegisterManager.SwitchInactiveRegistersOnOrOff(false);
                    LogConfig();
                    return;
                case LoadViewStateResult.NotSuccessful:
                    Log.Trace("Last view could not be loaded - start from begin");
                    break;
                case LoadViewStateResult.NoSavedView:
                    break;
            }

            // On failure `Load` stops without navigating to login or disposing.
            if (!LoadSettings())
                return;
            LogConfig();

            UI.ShowViewModel<ILoginViewModel>();
            Dispose();
        }

        /// <summary>
        /// Emits one telemetry event per measurement system, numbered from 1 (`Config-Register1`,
        /// `Config-Register2`, and so on), plus events for the switch boxes, GPS and printer only
        /// when each is configured.
        /// </summary>
        private static void LogConfig()
        {
            void LogSwitchBox(string name, SetSwitchBox box)
            {
                var parameters = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"Type", box.BoxConnected.ToString()},
                    {"Connection", box.Connection.ToString()},
                    {"PortConfigurations", box.PortConfigurations},
                    {"DevicesToUseTcpKeepAlive", box.DevicesToUseTcpKeepAlive},
                };

                Log.Event(name, parameters);
            }

            int counter = 1;
            foreach (var m in Config.Settings.MeasurementSystemList)
            {
                var parameters = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"Type", m.Device.ToString()},
                    {"Id", m.Id.ToString()},
                    {"Connection", m.Connection.ToString()},
                    {"ConfigString", m.ConfigurationString}
                };

                Log.Event("Config-Register" + counter, parameters);
                counter++;
            }

            if (Config.Settings.Box != null)
            {
                LogSwitchBox("Config-Switchbox", Config.Settings.Box);
            }

            if (Config.Settings.Box2 != null)
            {
                LogSwitchBox("Config-Switchbox2", Config.Settings.Box2);
            }

            if (Config.Settings.GPS != null)
            {
                var parameters = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"Type", Config.Settings.GPS.Connection.ToString()},
                    {"CurrentPositionSendIntervalSeconds", Config.Settings.GPS.CurrentPositionSendIntervalSeconds.ToString()}
                };

                Log.Event("Config-GPS", parameters);
            }

            if (Config.Settings.Printer != null)
            {
                const string telemetryName = "Config-Printer";

                // The printer type is read from the registered `IWorkContext`, so this block needs
                // one to be registered. `Connection` is null when `UseConnectionsInOrder` is null.
                var parameters = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"Type", UI.Resolve<IWorkContext>().DB.svz.DruckerTyp.ToString()},
                    {"Connection", Config.Settings.Printer.UseConnectionsInOrder?.FirstOrDefault().ToString()},
                    {"ConnectOnDemand", Config.Settings.Printer.ConnectOnDemand.ToString()},
                    {"PrinterStatusDetection", Config.Settings.Printer.PrinterStatusDetection.ToString()}
                };
                Log.Event(telemetryName, parameters);
            }
        }

        /// <summary>
        /// Clears earlier start-up errors and registers new `ViewableAppStates` and `WorkContext`
        /// instances in the UI container before checking the database.
        /// </summary>
        public bool LoadSettings()
        {
            ProgramStartErrorCodes.Clear();

            SetStatusBar();

            UI.Register<ViewableAppStates>(new ViewableAppStates());
            _workContext = new WorkContext();
            UI.Register<IWorkContext>(_workContext);
            SetStatusBar();

            // A missing or unfinished database is reported as a start error. The result is true
            // only when the current error id is 22 and deleting and reloading the database
            // succeeds; otherwise start-up stops.
            if (_workContext.DB == null || !_workContext.DB.InitFinished())
            {
                ProgramStartErrorCodes.SetCurrentIfNullAndReportConfigError(
                    ProgramStartErrorCodes.DatabaseNotInitialized(null));
                FVMsgBox.ShowMsg(ProgramStartErrorCodes.CreateErrorMessage(),
                    TextMsgNg.TitleProgrammStartFehler,
                    MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return (ProgramStartErrorCodes.CurrentErrorCode?.Id == 22) && DeleteDbAndReloadSettings();
            }

            // A remaining error code here is shown only as a warning, and loading continues.
            if (ProgramStartErrorCodes.CurrentErrorCode != null)
            {
                FVMsgBox.ShowMsg(ProgramStartErrorCodes.CreateWarningMessage(), TextMsgNg.TitleProgrammStartWarnung,
                    MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            
            SetStatusBar();

            SetStatusBar();
            SetStatusBar();
            // The database connection is created only after the checks above, and the surrounding
            // `SetStatusBar` calls each move the bar one step.
            _workContext.DB.CreateDBConnection();
            SetStatusBar();
            SetStatusBar();
            SetStatusBar();
            SetStatusBar();
            SetStatusBar();
            return true;
        }

        public override void Dispose()
        {
            // Signals the UI that splash loading has ended before base disposal.
            UI.SetSplashScreenVmLoadingEnded();
            Log.Trace("SplashScreenViewModel.Dispose");
            base.Dispose();
        }

        public override void Start()
        {
            Version = AppInformation.AppVersion;
            base.Start();
        }

        public void SetStatusBar()
        {
            // When the bar is full, the maximum grows with the value, so the ratio stays at 1. For
            // example, value 10 with max 10 becomes 11 of 11.
            if (_progressValue < _progressMaxValue)
                ProgressValue++;
            else
            {
                ProgressMaxValue += 1;
                ProgressValue++;
            }
        }

        private void DownloadPpccSettings()
        {
            // Tries the existing settings first, then a restored backup, and only then shows the
            // company password dialog.
            if (CheckAndLoadPpccSettingsIfExists())
                return;

            UI.Resolve<IPpccServiceManager>().RestorePpccConfigurationBackup();

            if (CheckAndLoadPpccSettingsIfExists())
                return;

            UI.Resolve<ICompanyPasswordDialog>().ShowDialog();
        }

        private bool CheckAndLoadPpccSettingsIfExists()
        {
            if (!DoValidPpccSettingsExist())
                return false;
            
            // Changeable settings are loaded only after the settings file has been validated.
            Config.LoadChangeableSettings();
            return true;
        }

        private bool DoValidPpccSettingsExist()
        {
            // Performs up to three checks, the first plus two retries, with a one-second pause
            // between them. Before each retry the path action runs and the in-memory copy is
            // cleared, so `Config` reads the file again. The third failure returns false.
            var numberOfRetries = 0;
            const int maxRetries = 2;

            while (true)
            {
                if (numberOfRetries > 0)
                {
                    ConfigureSettingsPathAction?.Invoke();
                    Config.ClearMemoryCopy();
                }

                var result = true;

                if (!File.Exists(Config.SettingsFilePath))
                {
                    Log.Event("NoPpccSettingsFound", "Path", Config.SettingsFilePath);
                    result = false;
                }
                else if (!Config.Settings.FTP.FTPServer.Valid)
                {
                    Log.Event("PpccConnectionSettingsInvalid");
                    result = false;
                }

                if (result)
                {
                    return true;
                }

                if (numberOfRetries >= maxRetries)
                    return false;

                numberOfRetries++;

                System.Threading.Thread.Sleep(1000);
            }
        }

        private bool DeleteDbAndReloadSettings()
        {
            Log.Trace("DeleteDbAndReloadSettings: Start");

            // If an old database is loaded, all object referencing the database must be dereferenced so that the file is deleted.
            UI.Register<ViewableAppStates>(null);
            UI.Register<IWorkContext>(null);

            const int maxRetries = 3;
            // Up to three delete attempts with a 500 ms pause after each failure; the reload below
            // runs whether or not the delete succeeded.
            for (int retries = 0; retries < maxRetries; retries++)
            {
                try
                {
                    Log.Trace("DeleteDbAndReloadSettings: Deleting DB...");
                    File.Delete(FvApplication.DbPath);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "DeleteDbAndReloadSettings: Failed to delete DB");
                    System.Threading.Thread.Sleep(500);
                    continue;
                }

                break;
            }
         
            Log.Trace("DeleteDbAndReloadSettings: Reloading all data from server...");
            // Only the value is reset, so the bar restarts while keeping any enlarged maximum.
            // `LoadSettings` can come back here if error 22 occurs again.
            ProgressValue = 0;
            return LoadSettings();
        }

        private static bool CheckIPAddress(string str)
        {
            try
            {
                if (str.StartsWith(HttpUrlStart))
                    new Uri(str);
                else
                    new Uri(HttpUrlStart + str);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both splash lookups return the image path when the file exists, and null otherwise.
        /// </summary>
        public static string SplashScreenExists()
        {
            var fileName = FvApplication.GetSplashScreenPath();
            return !File.Exists(fileName) ? null : fileName;
        }

        public static string SplashScreenHorizontalExists()
        {
            var fileName = FvApplication.GetSplashScreenPathHorizontal();
            return !File.Exists(fileName) ? null : fileName;
        }
    }
}
