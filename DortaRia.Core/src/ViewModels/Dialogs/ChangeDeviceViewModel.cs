/*
 * Moves this installation to another device record of the server. The constructor reads vehicle
 * data, search and sort settings, and requests fresh server info. RefreshDeviceList runs on a
 * background task. It loads the devices, keeps those free, unused, used by the current driver or
 * inactive long enough, sorts them, and shows them through UpdateSearchResults. A timeout or
 * wrong-startup-time result triggers a single retry. Done changes the device when a different one
 * is selected or the registered serial differs; otherwise it moves on to the next view.
 * ChangeDevice checks the network and the helper's confirmation. ApplyNewDevice then shuts down
 * PPCC, clears data and databases, saves the new id, and the app restarts at the splash screen.
 */
using DortaRia.Core.ViewContracts.Messages;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileDeviceService;
using DortaRia.Core.Configuration;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Forms;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ViewModels.Dialogs.Helpers;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.Logging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewModels.Dialogs;

public class ChangeDeviceViewModel : DeviceSelectionViewModelBase, IChangeDeviceViewModel
{
    /// <summary>
    /// Set to true by an item click and reset to false after each list refresh.
    /// </summary>
    private bool _isClickable;
    public bool IsClickable
    {
        get => _isClickable;
        set
        {
            _isClickable = value;
            RaisePropertyChanged(nameof(IsClickable));
        }
    }
    private string _vehicleName;

    public string VehicleName
    {
        get => _vehicleName;
        set
        {
            _vehicleName = value;
            RaisePropertyChanged(nameof(VehicleName));
        }
    }

    private string _vehicleIdentifier;

    public string VehicleIdentifier
    {
        get => _vehicleIdentifier;
        set
        {
            _vehicleIdentifier = value;
            RaisePropertyChanged(nameof(VehicleIdentifier));
        }
    }

    private string  _vehicleNumber;

    public string  VehicleNumber
    {
        get => _vehicleNumber;
        set
        {
            _vehicleNumber = value;
            RaisePropertyChanged(nameof(VehicleNumber));
        }
    }

    private bool _showDeviceSelectionList;
    public bool ShowDeviceSelectionList
    {
        get => _showDeviceSelectionList;
        set
        {
            _showDeviceSelectionList = value;
            RaisePropertyChanged(nameof(ShowDeviceSelectionList));
        }
    }

    /// <summary>
    /// Starts a background load and reveals the list; Done only changes devices while the list is
    /// shown.
    /// </summary>
    public IMvxCommand OnChangeDevicePressed => new MvxCommand(() =>
    {
        RefreshDeviceListFromCommand();
        ShowDeviceSelectionList = true;
    });

    public override IMvxCommand OnItemClickedCommand => new MvxCommand<FreeDevice>(OnItemClicked);

    public override IMvxCommand OnRefreshCommand => new MvxCommand(RefreshDeviceListFromCommand);

    public IMvxCommand DoneCommand => new MvxCommandWithWaitDialog(Done);

    public override bool IsPlayButtonEnabled => true;

    public override IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(Done);

    /// <summary>
    /// Allows one automatic retry; OnRefreshStatusResult clears it after the first status result.
    /// </summary>
    public bool RetryRefresh = true;

    public ChangeDeviceViewModel() : base()
    {
        FreeDevices = new ObservableCollection<FreeDevice>();
        IsClickable = false;

        BarcodeScanningEnabled = true;
        IWorkContext workContext = UI.Resolve<IWorkContext>();
        MinSearchCharacters = workContext.DB.svz.DeviceChangeMinSearchCharacters;
        // The out parameters write the backing fields directly, so no property change is raised;
        // the constructor runs before binding.
        workContext.DB.Vehicle.GetActiveKfzData(out _vehicleNumber, out _vehicleIdentifier);
        // With SpecialCompanyConfig.Sytator the configured order is ignored and devices sort by
        // license plate.
        SortColumn = SpecialCompanyConfig.Sytator ? DeviceSelectionColumn.LicensePlate : GetDeviceSortColumn(workContext);

        KfzDeviceInfo deviceInfo = FvRegistry.Resolve<KfzDeviceInfo>();
        _vehicleName = deviceInfo.DeviceBez;
        AssignColumnNames();
        //Download serverinfo now in case user never navigates to setting menu
        DeviceServerInfoCheck.RequestRefreshFromServer();
    }

    private DeviceSelectionColumn GetDeviceSortColumn(IWorkContext wc)
    {
        // Any order setting other than the two handled falls back to sorting by Id.
        switch (wc.DB.svz.SearchDevicesOrderBy)
        {
            case FVDB.SVZ.SearchDevicesOrderBy.VehicleName:
                return DeviceSelectionColumn.VehicleName;
            case FVDB.SVZ.SearchDevicesOrderBy.RegistrationNumber:
                return DeviceSelectionColumn.LicensePlate;
        }
        return DeviceSelectionColumn.Id;
    }

    private void RefreshDeviceListFromCommand()
    {
        // The download runs on the thread pool so the UI isn't blocked; RefreshDeviceList marshals
        // its list changes back with RunOnUiThread.
        Task.Run(() =>
        {
            RefreshDeviceList();
        });
    }

    public override void RefreshDeviceList()
    {
        try
        {
            var wc = UI.Resolve<IWorkContext>();
            // The status of the download is reported through the OnRefreshStatusResult callback.
            var freeDevices = wc.DB.dbImport.LoadAllDeviceList(OnRefreshStatusResult, SortColumn);
            if (freeDevices != null)
            {
                UI.RunOnUiThread(() =>
                {
                    FreeDevices.Clear();
                    int currentDriverId = FvRegistry.Resolve<ActiveDataInfo>().FahrerID;
                    var logoutAfterXHours = UI.Resolve<IWorkContext>().DB.svz.ChangeToDeviceInUseIsAllowedAfterXHoursOfInactivity;
                    // A setting of 0 gives DateTime.MinValue, so no device counts as inactive.
                    // With 8 hours at 14:00 the cutoff is 06:00, so a device whose last event was
                    // at 05:30 is listed even if another driver uses it.
                    DateTime inactivityTime = logoutAfterXHours == 0 ? DateTime.MinValue : DateTime.Now.AddHours(logoutAfterXHours*(-1));
                    // A device is listed when it isn't in use, has usage state None, is held by
                    // the current driver, or passed the inactivity cutoff.
                    AllDevices = DeviceSelectionHelper.SortFreeDevices(freeDevices.Where(f => !f.DeviceInUse || f.State == UsageState.None || f.LoggedInDriverId == currentDriverId ||  f.LastEventDate < inactivityTime), SortColumn);
                    UpdateSearchResults();
                    IsClickable = false;
                });
            }
            else
            {
                 UI.RunOnUiThread(() =>
                {
                    FreeDevices.Clear();
                    IsClickable = false;
                });
            }
        }
        catch (Exception ex)
        {
            ProgramError.LogAndShowMsg(ex, nameof(ChangeDeviceViewModel) + ".RefreshDeviceList");
            // After an error the list is emptied on the UI thread so no stale devices stay
            // selectable.
            UI.RunOnUiThread(FreeDevices.Clear);
        }
    }

    private void OnRefreshStatusResult(int result)
    {
        var taskResult = (DeviceUpdateTask)result;
        bool resultIsWrongStartupTimeError = taskResult == DeviceUpdateTask.ErrorWrongStartupTime;
        bool resultIsTimeoutError = taskResult == DeviceUpdateTask.Timeout;

        if (resultIsWrongStartupTimeError || resultIsTimeoutError)
        {
            if (RetryRefresh)
            {
                // The retry posts to the UI thread, shows the status text, and sleeps 1.5 s there.
                // It then starts a new background refresh.
                Task.Run(() =>
                {
                    UI.RunOnUiThread(() => {
                        UI.Resolve<IStatusBarNotify>().SetStatusText("Free devices download was unsuccessful, attempting a retry");
                        Thread.Sleep(1500); //For UI to update (on slow phone)
                        RefreshDeviceListFromCommand();
                    });
                });
            }
        }
        // Cleared on every result, so the retry's own result never triggers another retry.
        RetryRefresh = false;
    }

    public void OnItemClicked(FreeDevice fd)
    {
        IsClickable = true;

        // Clears the flag on the previous item so only one device shows as selected.
        if (CurrentlySelectedDevice != null)
        {
            CurrentlySelectedDevice.IsSelected = false;
        }
        fd.IsSelected = true;
        CurrentlySelectedDevice = fd;
    }

    private void Done()
    {
        // Computed first because both branches depend on it.
        bool deviceUuidDoesntMatchWhatsRegistered = DeviceServerInfoCheck.CheckIfDeviceSerialDiffersFromRegisteredSerial();

        // A device is changed only while the list is shown and one is selected. Its id must differ
        // from the stored one, unless the serial mismatch forces re-registration even for the same
        // id.
        if (ShowDeviceSelectionList && CurrentlySelectedDevice != null &&
            (!(CurrentlySelectedDevice.Id == Config.Settings.Device.DeviceId) || deviceUuidDoesntMatchWhatsRegistered))
        {
            ChangeDevice(CurrentlySelectedDevice);
        }
        else
        {
            // With a serial mismatch and no device change, the user can't go on to the next view.
            if(deviceUuidDoesntMatchWhatsRegistered) {
                FVMsgBox.ShowMsg(TextMsgNg.VehicleInstalledOnOtherDevice_PreventLogin_Message, TextMsgNg.VehicleInstalledOnOtherDevice_Title, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            this.Dispose();
            UI.ShowNextViewModel(this);
        }
    }

    public void ChangeDevice(FreeDevice selectedDevice)
    {
        // The network is checked before anything is stopped or deleted, so a failed check leaves
        // everything intact.
        if (!UI.Resolve<IDeviceConnections>().IsNetworkAvailable())
        {
            FVMsgBox.ShowMsg(TextMsgNg.DeviceChange_NoInternet_Message,
                TextMsgNg.DeviceChange_NoInternet_Title, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            return;
        }

        // When UseDevice returns false the change is aborted before any data is touched.
        if (selectedDevice == null || !DeviceSelectionHelper.UseDevice(selectedDevice))
        {
            return;
        }
        ApplyNewDevice(selectedDevice);

        // After the switch all views are closed and the app starts again from the splash screen.
        Dispose();
        UI.CloseAllViews();
        UI.ShowViewModel<ISplashScreenViewModel>();
    }

    public void ApplyNewDevice(FreeDevice selectedDevice)
    {
        IWorkContext wc = UI.Resolve<IWorkContext>();
        // Live data is sent before the shutdown steps run.
        wc.DB.LiveDataSender.SendDataManuell();
        IDataTransferDialog dialog = UI.Resolve<IDataTransferDialog>();
        dialog.SetMessage(TextMsgNg.DeviceChange_Processing);
        dialog.RunWhileShowingDialog(() =>
        {
            Common.MobileLogging.Log.Trace("Closing log in preparation of device change. New device id = " + selectedDevice.Id);
            PpccLogging.TurnOff();
            PpccLogging.CheckIfDoTurnLoggingAtStartOn();

            // Queued tasks are uploaded before PPCC is stopped and its data cleared. The service
            // stop waits at most three minutes.
            UI.Resolve<IPpccServiceManager>().WaitForPpccToUploadPendingTasks();
            wc.DB.PPCCManage.RequestReboot();
            wc.DB.PPCCManage.Stop();
            UI.Resolve<IPpccServiceManager>().StopPpccServiceAndWaitUntilStopped(TimeSpan.FromMinutes(3));
            wc.DB.PPCCManage.ClearData();
            ClearAllUploadAndDownloadFiles();
            // The new id is saved only after the old device's PPCC data and transfer files are
            // cleared.
            Config.Settings.Device.DeviceId = selectedDevice.Id; // Save new device id
            Config.Save();

            Common.MobileLogging.Log.Event("ChangingDevice", "newDeviceId", selectedDevice.Id.ToString());
            Common.MobileLogging.Log.Identify(AppInformation.GetUserIdentifier(), AppInformation.GetAppInfoDictionary());

            // The work context is disposed and unregistered and the started flag reset. Both
            // database files are then deleted, so the next start has no local databases.
            wc.Dispose();
            UI.Register<IWorkContext>(null);
            UI.Register(new DortaRiaStartedFlag(false));
            File.Delete(FvApplication.ImageDbPath);
            File.Delete(FvApplication.DbPath);
            // A view state kept before the change holds the old device's work context; restored, it
            // would skip the login of the new device.
            ViewStateSaver.DeleteViewState();
            DeviceServerInfoCheck.ClearLastReceivedEvent();
        });
    }

    public void ClearAllUploadAndDownloadFiles()
    {
        // Every file in the storage card path is deleted, not only transfer files.
        string[] existingFiles = Directory.GetFiles(Config.Settings.DeviceUpdate.PathStorageCard);
        foreach (string file in existingFiles)
        {
            for (int i = 0; i < 3; i++) // Retry 3 times with 500 delay between each in case of file locking
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception exception)
                {
                    Common.MobileLogging.Log.Trace($"ClearAllUploadAndDownloadFiles: Failed to delete file {file}: {exception}");
                    Thread.Sleep(500);
                    continue;
                }
                // Leaves the retry loop after a successful delete. After three failures the file
                // stays and each failure is logged.
                break;
            }
        }
    }

    public override void ViewAppeared()
    {
        base.ViewAppeared();
        // The setting is read in the background. When device change at login isn't allowed, a
        // message is shown but the view stays open.
        Task.Run(() =>
        {
            bool allowDeviceChangeAtLogin = UI.Resolve<IWorkContext>().DB.svz.AllowDeviceChangeAtLogin;

            if (!allowDeviceChangeAtLogin)
            {
                FVMsgBox.ShowMsg(TextMsgNg.VehicleInstalledOnOtherDevice_PreventLogin_Message,
                    TextMsgNg.VehicleInstalledOnOtherDevice_Title, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
        });
    }
}
