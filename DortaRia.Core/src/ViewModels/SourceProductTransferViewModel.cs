/*
 * Handles the source step of a compartment product transfer as a child of the transfer dialog,
 * whose shared state it reads and writes through `ProductTransferVM`. The play command runs
 * `CheckRegister`. It first requires a source compartment with a positive quantity. When a
 * measurement device is configured, it asks once whether to receive data from the register and, on
 * yes, opens the register receive UI. Once the register check is done, the next press hands
 * control to the parent, which selects the destination. `ViewResumed` copies an existing source
 * adjustment into the parent's meter number and adjustment fields once.
 */
using SkiaSharp;
using ICSharpCode.SharpZipLib.Zip;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Dortaria.TextMessage;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;
using JaldeRo;
using JaldeRo.Server.ReceiptSigning.Contract;
using DortaRia.Common.DB;
using DortaRia.Common.DeviceDataUpdate;
using DortaRia.Common.Extensions;
using DortaRia.Common.Geo;
using DortaRia.Common.MobileDeviceService;
using DortaRia.Common.MobileLogging;
using DortaRia.Common.TripOptimize;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Forms;
using MvvmCross;
using MvvmCross.ViewModels;
using DortaRia.Common;
using DortaRia.Core.Banking.Data;
using DortaRia.Core.Compartments;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.Configuration;
using DortaRia.Core.CustomerList;
using DortaRia.Core.Database;
using DortaRia.Core.Errors;
using DortaRia.Core.Extensions;
using DortaRia.Core.Forms;
using DortaRia.Core.Geo;
using DortaRia.Core.Lists;
using DortaRia.Core.Menus;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.MultiplatformClasses.Threads;
using DortaRia.Core.MultiplatformClasses.Threads.WorkThread;
using DortaRia.Core.MultiplatformClasses.TimerManagers.GpsManagers;
using DortaRia.Core.MultiplatformClasses.Validation;
using DortaRia.Core.Orders;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ProductLists;
using DortaRia.Core.Prove;
using DortaRia.Core.Receipts;
using DortaRia.Core.Receipts.Data;
using DortaRia.Core.ReorderData;
using DortaRia.Core.TempErfassung;
using DortaRia.Core.Tour;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.IO;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ViewModels.Dialogs;
using DortaRia.Core.ViewModels.Forms;
using DortaRia.Core.ViewModels.Todo;
using DortaRia.Core.ViewModels.Todo.F320;
using DortaRia.Core.ViewModels.Todo.F324;
using DortaRia.Core.ViewModels.Todo.F325;
using DortaRia.Core.ViewModels.Todo.F326_1;
using DortaRia.Core.ViewModels.Todo.F326_2;
using DortaRia.Core.ViewModels.Todo.F327;
using DortaRia.Core.ViewModels.Todo.F332;
using DortaRia.Core.ViewModels.Todo.F333;
using DortaRia.Core.ViewModels.Todo.F334;
using DortaRia.Core.ViewModels.Todo.F341;
using DortaRia.Core.ViewModels.Todo.F342;
using DortaRia.Core.ViewModels.Todo.F346;
using DortaRia.Core.ViewModels.Todo.F348;
using DortaRia.Core.ViewModels.Todo.F349;
using Dortaria.Mobile.Ppcc.Core.Common;
using Dortaria.Mobile.Ppcc.Core.Common.Communication;
using DortaRia.Mobile.Ppcc.Core.Common.ConfigurationData;
using DortaRia.Mobile.Ppcc.Core.Common.DeviceData;
using Dortaria.Mobile.Ppcc.Core.Common.MeasurementData;
using Dortaria.Mobile.Ppcc.Core.Common.MessengerMessages;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;
using DortaRia.Mobile.Ppcc.Core.IPCConnections.Rs232;

namespace DortaRia.Core.ViewModels
{
    public class SourceProductTransferViewModel : DortaRiaBaseViewModel, ISourceProductTransferViewModel
    {
        private readonly IWorkContext _workContext;
        private bool _initialized;
        private Action _deferredAction;
        private IViewModelWithChild _parent;

        /// <summary>
        /// The setter runs any pending deferred action as soon as a parent arrives and then clears
        /// it, so the action runs at most once and can rely on `ProductTransferVM`.
        /// </summary>
        public IViewModelWithChild Parent
        {
            get => _parent;
            set
            {
                _parent = value;
                if (_deferredAction != null)
                {
                    _deferredAction();
                    _deferredAction = null;
                }
            }
        }
        
        /// <summary>
        /// Members below dereference this without a null check, so `Parent` must implement
        /// `IInventoryProductTransferViewModel` before any of them are used.
        /// </summary>
        public IInventoryProductTransferViewModel ProductTransferVM
        {
            get
            {
                return Parent as IInventoryProductTransferViewModel;
            }
        }
        
        public IMvxCommand PlayButtonClickedCommand
            => new MvxCommandWithWaitDialog(CheckRegister);

        /// <summary>
        /// `&amp;&amp;` binds tighter than `||`, so this is true when the register is unchecked and
        /// a source is chosen, or a meter sequence number is set, or no meter number is requested;
        /// for example, with `AskForMeterNumber` false it is true whatever else holds.
        /// </summary>
        public bool IsPlayButtonEnabled
        {
            get
            {
                return !CheckedRegister && ProductTransferVM.CompartmentTransferSource != null ||
                       !string.IsNullOrEmpty(ProductTransferVM.MeterSequenceNumber) ||
                       !ProductTransferVM.AskForMeterNumber;
            }
        }
        
        private bool IsLineFlush => ProductTransferVM.IsLineProductTransfer;

        private bool _checkedRegister;

        /// <summary>
        /// Reads true when no register is configured, so `CheckRegister` then skips the register
        /// question and goes straight to `Done`.
        /// </summary>
        public bool CheckedRegister
        {
            get => _checkedRegister || !ProductTransferVM.IsRegisterConfigured;
            set
            {
                _checkedRegister = value;
                RaisePropertyChanged(nameof(CheckedRegister));
                RaisePropertyChangedOfPlayButtonEnabled();
            }
        }
        
        private IRegisterUI _registerUi;

        public IRegisterUI RegisterUi
        {
            get { return _registerUi; }
            set
            {
                _registerUi = value;
                RaisePropertyChanged(nameof(RegisterUi));
            }
        }

        /// <summary>
        /// Reports false while `RegisterUi` is null, which happens when the constructor returned
        /// early.
        /// </summary>
        public bool IsReceivingData => RegisterUi?.IsReceivingData == true;

        public SourceProductTransferViewModel()
        {
            // Without an initialized work context the constructor stops here, leaving `RegisterUi`
            // null.
            if (!UI.IsWorkContextInitialized(out _workContext))
                return;

            RegisterUi = new RegisterUI();
            // Re-raises every register UI property change under the same name on this view model,
            // so bindings to names such as `IsReceivingData` refresh.
            RegisterUi.PropertyChanged += (sender, args) =>
            {
                RaisePropertyChanged(args.PropertyName);
            };
        }

        public void Complete()
        {
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// The first press performs the register check and the next press calls `Done`, because
        /// `CheckedRegister` is set true once the question has been asked.
        /// </summary>
        private void CheckRegister()
        {
            if (CheckedRegister)
            {
                Done();
                return;
            }

            var transferToRegister = false;
            var message = GetWarningMessageIfNoCompartmentSelected();

            if (message == null)
            {
                // The register question is shown only if at least one measurement system has a
                // device other than `None`; otherwise `transferToRegister` stays false and
                // `CheckedRegister` keeps its value.
                if (Config.Settings.MeasurementSystemList.List.Any(m => m.Device != MeasurementSystemDevice.None))
                {
                    transferToRegister = FVMsgBox.ShowMsg(
                                             TextMsgNg.Compartment_TransferProductDialog_Register,
                                             TextMsgNg.Register_ReceiveDataTitle, MessageBoxButtons.YesNo,
                                             MessageBoxDefaultButton.Button1) == DialogResult.Yes;
                    CheckedRegister = true;
                }

                if (transferToRegister)
                {
                    ProductTransferVM.RegisterIsUsed = true;
                    // Wait dialogs are closed before the register receive UI is shown.
                    UI.CloseWaitDialogs();
                    DoRegisterCompartmentTransfer(IsLineFlush);
                }
                else
                {
                    ProductTransferVM.RegisterIsUsed = false;
                }

                // The destination becomes editable only after the register check, and only when
                // register data is not being used.
                ProductTransferVM.IsDestinationEditEnabled = CheckedRegister && !ProductTransferVM.RegisterIsUsed;
            }

            if (message != null)
            {
                FVMsgBox.ShowMsg(message, TextMsgNg.Compartment_TransferProductDialog_title,
                    MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns the warning text when there is no source or its quantity is zero or negative
        /// (for example `0.0m`); null means the source is acceptable.
        /// </summary>
        private string GetWarningMessageIfNoCompartmentSelected()
        {
            var selectedCompartment = ProductTransferVM.CompartmentTransferSource;
            if (selectedCompartment == null || selectedCompartment.CompartmentQuantity <= 0.0m)
            {
                return TextMsgNg.Compartment_TransferProductDialog_Warning_message;
            }

            return null;
        }

        /// <summary>
        /// Cancel is disabled while register data is received. Exceptions are only logged. The
        /// finally block always runs on the UI thread: it clears pending register data, resets the
        /// receiving flag, re-enables cancel and calls `ViewResumed` so a resulting adjustment is
        /// picked up.
        /// </summary>
        private void DoRegisterCompartmentTransfer(bool isLineFlush)
        {
            try
            {
                ProductTransferVM.CancelEnabled = false;

                RegisterUi.ShowReceiveRegisterCompartmentTransfer(ProductTransferVM.compartmentInfo,
                    ProductTransferVM);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                UI.RunOnUiThread(() =>
                {
                    _workContext.TempVerkauf.PendingTourMSDataFromRegister?.Clear();
                    _workContext.TempVerkauf.PendingOrdersFromRegister?.Clear();
                    RegisterUi.IsReceivingData = false;
                    ProductTransferVM.CancelEnabled = true;
                    ViewResumed();
                });
            }
        }

        /// <summary>
        /// Marks as selectable only the compartment whose `Id` and `VehicleId` both match the
        /// current source; all others become unselectable.
        /// </summary>
        private void ProcessCompartmentList(IEnumerable<Compartment> compartments)
        {
            foreach (var compartment in compartments)
            {
                compartment.Selectable =
                    (compartment.Id == ProductTransferVM.CompartmentTransferSource.Id) &&
                    (compartment.VehicleId == ProductTransferVM.CompartmentTransferSource.VehicleId);
            }
        }

        /// <summary>
        /// Acts only when the parent is the concrete `InventoryProductTransferViewModel`; with any
        /// other parent nothing happens.
        /// </summary>
        private void Done()
        {
            (Parent as InventoryProductTransferViewModel)?.SelectDestination();
        }

        public void ViewResumed()
        {
            try
            {
                // Runs once, at the first call that finds a source adjustment. For example, a
                // `QuantityChange` of -150 sets `SelectedAdjustment` to 150. Later calls leave
                // both values as they are.
                if (!_initialized && ProductTransferVM.SourceTransferAdjustment != null)
                {
                    _initialized = true;
                    ProductTransferVM.MeterSequenceNumber =
                        ProductTransferVM.SourceTransferAdjustment.RegisterReceiptId;
                    ProductTransferVM.SelectedAdjustment =
                        -ProductTransferVM.SourceTransferAdjustment.QuantityChange;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Info", "Error occured while loading compartments (Transfer Product).");
            }
        }

        public void ViewPaused()
        {
        }

        public void ClearEvents()
        {
        }

        /// <summary>
        /// Public so other code can refresh the play button after changing the values it depends
        /// on.
        /// </summary>
        public void RaisePropertyChangedOfPlayButtonEnabled()
        {
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }
    }
}
