/*
 * Lets the user choose which free device this installation registers as. The choice can come from
 * a downloaded list, from a typed device number, or automatically from a previous-registration
 * event. The database handle, the event subscription, the last previous registration and the
 * CloseView signal are static, so Init must run before an instance can refresh anything. Every
 * accepted choice ends the same way: the device id is set on PPCCManage, CloseView is signalled
 * and the instance is disposed, which unsubscribes the handler and drops the static database
 * handle.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DeviceDataUpdate;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.Forms;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ViewModels.Dialogs.Helpers;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using static DortaRia.Core.ViewContracts.Data.DeviceSelectionColumn;
using static DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer.DeviceUpdateTask;

namespace DortaRia.Core.ViewModels.Dialogs
{
    public class DeviceSelectionViewModel : DeviceSelectionViewModelBase, IPlayButtonLayout, ViewContracts.IDeviceSelectionViewModel
    {
        private static IImportExportDB _db;
        public static AutoResetEvent CloseView;
        private static EventDevicePreviousRegistration _lastPreviousRegistration = null;

        #region IPlayButtonLayout

        private bool _isClickable;

        public override bool IsPlayButtonEnabled
        {
            get => _isClickable;
            set
            {
                _isClickable = value;
                RaisePropertyChanged(() => IsPlayButtonEnabled);
            }
        }

        public override IMvxCommand OnItemClickedCommand { get { return new MvxCommand<FreeDevice>(OnItemClicked); } }

        public override IMvxCommand PlayButtonClickedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // OnOkPressed runs on a background task, off the thread that invoked the
                    // command.
                    Task.Run(() => OnOkPressed(CurrentlySelectedDevice));
                });
            }
        }

        #endregion IPlayButtonLayout

        public bool RetryRefresh = true;

        public DeviceSelectionViewModel()
        {
            // The sort column depends on the company configuration. The list is loaded once here
            // while a wait dialog is shown.
            SortColumn = SpecialCompanyConfig.Sytator ? DeviceName : VehicleNumber;
            FreeDevices = new ObservableCollection<FreeDevice>();
            IsPlayButtonEnabled = false;
            BarcodeScanningEnabled = true;
            AssignColumnNames();
            UI.RunWhileShowingWaitDialog(RefreshDeviceList);
            DeviceServerInfoCheck.ClearLastReceivedEvent();
        }

        /// <summary>
        /// Stores the database handle and subscribes the static handler, so previous-registration
        /// events are kept even while no view model instance exists. Dispose undoes both.
        /// </summary>
        public static void Init(IImportExportDB lvDb)
        {
            _db = lvDb;
            _db.PPCCManage.GetEventHandle<EventDevicePreviousRegistration>().Received += OnPreviousRegistrationReceived;
        }

        private static void OnPreviousRegistrationReceived(object sender, PpccEventArgs<EventDevicePreviousRegistration> ppccEventArgs)
        {
            // Not in the viewmodel, the viewmodel might not exist anymore
            if (ppccEventArgs != null)
                _lastPreviousRegistration = ppccEventArgs.PpccEvent;
        }

        public override void RefreshDeviceList()
        {
            if (_db == null)
                return;

            try 
            {
                // The status callback passed here may schedule another run of this method; see
                // OnRefreshStatusResult.
                var freeDevices = _db.dbImport.LoadFreeDeviceList(OnRefreshStatusResult, SortColumn);

                // A stored previous registration is tried first. If the helper accepts it, the
                // device is registered and the list is never filled.
                if (_lastPreviousRegistration != null)
                {
                    var prevReg = new FreeDevice(SortColumn)
                    {
                        Id = _lastPreviousRegistration.DeviceID,
                        IsSelected = true,
                        VehicleNr = _lastPreviousRegistration.DeviceID.ToString(),
                        VehicleName = _lastPreviousRegistration.Bezeichnung,
                        LicensePlate = _lastPreviousRegistration.Kennzeichen
                    };

                    if(OnOkPressed(prevReg))
                        return;
                }

                if (freeDevices?.Count > 0)
                {
                    // The list is rebuilt on the UI thread, sorted by the current column and
                    // filtered into the visible results. The play button stays disabled until a
                    // row is clicked.
                    UI.RunOnUiThread(() =>
                    {
                        AllDevices.Clear();

                        freeDevices = DeviceSelectionHelper.SortFreeDevices(freeDevices, SortColumn);
                        foreach (var fd in freeDevices)
                            AllDevices.Add(fd);

                        UpdateSearchResults();
                        IsPlayButtonEnabled = false;
                    });
                }
                else
                {
                    // No free Devices found, clear existing list
                    UI.RunOnUiThread(() =>
                    {
                        FreeDevices.Clear();
                        IsPlayButtonEnabled = false;
                    });
                }
            } 
            catch (Exception e)
            {
                // Any failure while loading leaves the visible list empty.
                UI.RunOnUiThread(() =>
                {
                    FreeDevices.Clear();
                });
            }
        }

        private void OnRefreshStatusResult(int result)
        {
            // Only the NoData and NeedFull results lead to a retry, which shows a status text and
            // then runs the refresh again under a wait dialog. RetryRefresh is cleared after every
            // result, so a later failing result schedules no further retry unless the field is set
            // back to true.
            switch ((DeviceUpdateTask) result)
            {
                case SendFreeDevicesRequestNoData:
                case SendFreeDevicesRequestNeedFull:
                    if (RetryRefresh)
                    {
                        Task.Run(() =>
                        {
                            UI.RunOnUiThread(() =>
                            {
                                UI.Resolve<IStatusBarNotify>().SetStatusText("Free devices download was unsuccessful, attempting a retry");
                                Thread.Sleep(1500); // Display status
                                UI.RunWhileShowingWaitDialog(RefreshDeviceList);
                            });
                        });
                    }
                    
                    break;
            }

            RetryRefresh = false;
        }

        /// <summary>
        /// Unmarks the previous selection so only one device stays marked, and enables the play
        /// button.
        /// </summary>
        public void OnItemClicked(FreeDevice fd)
        {
            IsPlayButtonEnabled = true;
            if (CurrentlySelectedDevice != null)
            {
                CurrentlySelectedDevice.IsSelected = false;
            }

            fd.IsSelected = true;
            CurrentlySelectedDevice = fd;
        }

        /// <summary>
        /// Returns false for null, or when DeviceSelectionHelper.UseDevice refuses the device. On
        /// success it also disposes this instance, after which RefreshDeviceList returns at once
        /// until Init is called again.
        /// </summary>
        public bool OnOkPressed(FreeDevice selectedDevice)
        {
            if (selectedDevice == null)
                return false;

            if (!DeviceSelectionHelper.UseDevice(selectedDevice))
                return false;

            _db.PPCCManage.SetDeviceId(selectedDevice.Id);
            CloseView.Set();
            Dispose();
            return true;
        }

        /// <summary>
        /// Because _db is static, clearing it here affects every instance, not just this one.
        /// </summary>
        public override void Dispose()
        {
            if (_db != null)
            {
                _db.PPCCManage.GetEventHandle<EventDevicePreviousRegistration>().Received -= OnPreviousRegistrationReceived;
                _db = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Asks for a device number in an integer-only number dialog, and only a positive result
        /// proceeds. The yes/no answer chooses Liveclone or Normal as the install type before the
        /// id is set, the close signal raised and the instance disposed.
        /// </summary>
        public void ShowQuickSelection()
        {
            var dialog = UI.Resolve<IDecimalPickerDialog>();

            dialog.SetTitle(TextMsgNg.DeviceSelection_dialog_title);
            dialog.SetEditValue(0);
            dialog.SetOnlyIntNumbers(true);

            var deviceId = dialog.ShowDialog();

            if (deviceId > 0)
            {
                var msg = UI.Resolve<IMessageBoxDialog>();
                msg.SetContent("Live Copy", "Live Copy?", MessageBoxButtons.YesNo);
                if (msg.ShowDialog() == DialogResult.Yes)
                {
                    Log.Trace("Setting up device as a live copy (serial number will not be overwritten)!");
                    Config.ChangeableSettings.DeviceInstallType = DeviceInstallType.Liveclone;
                }
                else
                {
                    Config.ChangeableSettings.DeviceInstallType = DeviceInstallType.Normal;
                }
                    
                _db.PPCCManage.SetDeviceId(Convert.ToInt32(deviceId));
                CloseView.Set();
                Dispose();
            }
        }
    }
}
