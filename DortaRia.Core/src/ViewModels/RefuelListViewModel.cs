/*
 * Drives the refuel list for a parent Osr order and its child orders: it totals the liquid sold by
 * the children, routes scanned codes to EquipmentScanner and either starts the next child or
 * closes the parent order. The constructor resolves the work context, runs Init and starts a
 * background task that waits for the register dialog before enabling the laser scanner. Init runs
 * its setup block only while ParentOsrTourPosition is null, then on each call opens any selected
 * equipment and re-hooks the children. Laser, external-scanner and NFC codes are processed on
 * thread-pool tasks. _lock and the flags coordinate that background work with ViewResumed and
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Compartments;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;
using DortaRia.Core.Work.BarCodeScanner;
using DortaRia.Core.Work.Osr;
using DortaRia.Core.Forms;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts.Core;
using DortaRia.Core.Tour;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox.ExternalScanner;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using Dortaria.TextMessage;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewModels
{
    public class RefuelListViewModel : DortaRiaBaseViewModel, ViewContracts.IRefuelListViewModel
    {
        /// <summary>
        /// Stays null when the constructor cannot resolve it, in which case Init returns at once.
        /// </summary>
        readonly IWorkContext _workContext;

        /// <summary>
        /// Filled by Init's setup block from the enabled register configs, then raised again when
        /// the remote register init reports back.
        /// </summary>
        public List<RegisterInventoryConfig> Registers { get; private set; }

        private TourPosition _parentOsrTourPosition;
        public TourPosition ParentOsrTourPosition
        {
            get => _parentOsrTourPosition;
            // TotalQuantity is derived from this position's children, so its change is raised here
            // too.
            set
            {
                _parentOsrTourPosition = value;
                RaisePropertyChanged(() => ParentOsrTourPosition);
                RaisePropertyChanged(() => TotalQuantity);
            }
        }

        private ProductOrder _inventoryProduct;
        public ProductOrder InventoryProduct
        {
            get => _inventoryProduct;
            set
            {
                _inventoryProduct = value;
                RaisePropertyChanged(() => InventoryProduct);
            }
        }

        public IBarcodeScanner BarcodeScanner { get; }
        public INfcScanner NfcScanner { get; }
        /// <summary>
        /// Only child positions count, never the parent's own products, and only liquid products.
        /// Example: child A with liquid 100 and non-liquid 5 plus child B with liquid 50.5 gives
        /// 150.5.
        /// </summary>
        public float TotalQuantity => ParentOsrTourPosition.ChildTourPositions.Sum(it => it.Products.Where(p => p.IsLiquid).Sum(pr => (float)pr.SoldAmount));
        public bool IsPlayButtonEnabled => true;
        /// <summary>
        /// Each get builds a new command instance.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(PlayButtonClicked, ViewIsNotClosing);
        public IMvxCommand ScanButtonClickedCommand => new MvxCommandWithWaitDialog(ScanBarcode, null, TextMsgNg.Msg_D_scan_waiting);
        /// <summary>
        /// Clears the Osr product and hands ShowEquipmentsOfCustomer to the location search as its
        /// result callback before opening that search.
        /// </summary>
        public IMvxCommand AddEquipmentButtonClickedCommand => new MvxCommandWithWaitDialog(() =>
        {
            UI.Resolve<IWorkContext>().ViewParameters[ViewParameter.OsrProduct] = null;
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.LocationSearchVmResult] = new Func<SearchLocation, bool>(ShowEquipmentsOfCustomer);
            OsrUI.ShowLocationSearch();
        }, null, TextMsgNg.Msg_D_scan_waiting);

        /// <summary>
        /// ViewModel for Osr-Dialog to Inventory Registers.
        /// </summary>
        public IMvxCommand RegistersInventoryConfigCommand => new MvxCommandWithWaitDialog(RegistersInventorySetting);

        public IViewModelWithChild Parent { get; set; }

        public Action CloseView { get; set; }

        /// <summary>
        /// Set by InitRemoteRegisters' callbacks and polled by the constructor's background task.
        /// </summary>
        bool _isRegisterInitDialogFinished;
        /// <summary>
        /// Set by ViewResumed; InitRemoteRegisters waits up to two seconds for it.
        /// </summary>
        bool _isResumed;
        /// <summary>
        /// Volatile and written under _lock, so the background task sees it both before and inside
        /// its lock.
        /// </summary>
        volatile bool _isDisposed;
        /// <summary>
        /// True when the configured EnforcePlannedProducts flags include the OSR bit.
        /// </summary>
        public bool EnforcePlannedProductsForOsr => _workContext.DB.svz.EnforcePlannedProducts.HasFlag(DBEnum.EnforcePlannedProducts.OSR);

        /// <summary>
        /// Serialises Init and the disposed check that guards enabling the laser scanner.
        /// </summary>
        private readonly object _lock = new object();

        public RefuelListViewModel()
        {
            // Without a work context nothing is initialised and both scanner properties stay null.
            if (!UI.TryResolve(out _workContext))
            {
                return;
            }

            ViewStateSaver.IsClosingParentOsrOrder = false;
            Init();

            // If a tank was pre-selected, it needs to be removed since it is being used now for the customer tank selection
            _workContext.ViewParameters.Remove(ViewParameter.PreSelectedTankNr);

            BarcodeScanner = UI.Resolve<IBarcodeScanner>();
            NfcScanner = UI.Resolve<INfcScanner>();


            // Waits until the register dialog is finished or the configured timeout ends (a value
            // of 30 means at most 30 seconds), then proceeds either way. It returns without
            // further work if the view was disposed meanwhile.
            Task.Run(() =>
            {
                SpinWait.SpinUntil(() => _isRegisterInitDialogFinished, TimeSpan.FromSeconds(_workContext.DB.svz.RemoteRegisterSystemTimeoutInSec));

                if (_isDisposed)
                {
                    return;
                }

                ResumeEquipmentDetailsIfDeliveryIsInProgress();

                // Rechecks under the lock, because Dispose may have run after the first check and
                // must not be followed by enabling the scanner.
                lock (_lock)
                {
                    if (_isDisposed)
                    {
                        return;
                    }
                    EnableLaserScanner();
                }

            });
        }

        /// <summary>
        /// Called by the constructor and on every resume. The first call takes the OSR order of the
        /// view parameters, creates the work context's OSR parameters and initialises the registers;
        /// every call follows the products of the child orders for the total.
        /// </summary>
        public override void Init()
        {
            if (_workContext == null)
            {
                return;
            }

            lock (_lock)
            {
                // Runs once on the first call. It runs again on later calls if the view parameter
                // gave no order, since the property then stays null.
                if (ParentOsrTourPosition == null)
                {
                    ParentOsrTourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.OsrTourPosition);
                    // The first liquid product of the parent order, used as the fallback product
                    // for opened equipment.
                    InventoryProduct = ParentOsrTourPosition?.Products.OfType<ProductOrder>().FirstOrDefault(p => p.IsLiquid);
                    // An existing OsrParameters object is kept.
                    _workContext.Osr ??= new OsrParameters(_workContext);
                    if (_workContext.DB.svz.Compartments)
                        _workContext.CompartmentInfoAtTourPositionStart = Compartments.CompartmentDb.LoadInventoryCompartments();
                    Registers = _workContext.Osr.EnabledRegisterInventoryConfigs.ToList();
                    Registers.ForEach(SetManualMode);
                    _workContext.DB.PPCCManage.GetEventHandle<EventNewDataFromExternalScanner>().Received += OnNewDataFromExternalScanner;
                    // Started on the thread pool because InitRemoteRegisters blocks for up to two
                    // seconds waiting for ViewResumed.
                    Task.Run(InitRemoteRegisters);
                }

                // The equipment chosen in the equipment search or added opens for its delivery, with the site's
                // product when the equipment names none.
                if (_workContext.TakeViewParameterOrDefault<SearchEquipment>(ViewParameterNotSerialized.EquipmentSearchSelected) is { } equipment)
                {
                    // Example: equipment ProductId 0 with inventory product 7 gives 7; with no
                    // inventory product it gives 0. Any value of zero or below is replaced.
                    equipment.ProductId = equipment.ProductId > 0 ? equipment.ProductId : InventoryProduct?.ProductId ?? 0;
                    // Parent first, followed by all child positions.
                    var positions = new[] { ParentOsrTourPosition }.Concat(ParentOsrTourPosition.ChildTourPositions).ToList();
                    Task.Run(() => EquipmentScanner.OpenEquipment(_workContext, positions, ParentOsrTourPosition, equipment, null, BarcodeScanner));
                }

                // A null parent yields an empty collection, so the loop runs zero times.
                foreach (var child in ParentOsrTourPosition?.ChildTourPositions ?? new System.Collections.ObjectModel.ObservableCollection<TourPosition>())
                {
                    // Removing before adding keeps exactly one handler per child across repeated
                    // Init calls.
                    child.Products.CollectionChanged -= Products_CollectionChange;
                    child.Products.CollectionChanged += Products_CollectionChange;
                    child.StartAction = tp => TourViewModel.StartTourPosition(_workContext, tp);
                }
            }
        }

        /// <summary>The customer found in the location search gets its equipment chosen or added (see Init).</summary>
        bool ShowEquipmentsOfCustomer(SearchLocation location)
        {
            // Loads the customer for the found location's id and position into the view
            // parameters, opens the equipment search and always reports success.
            _workContext.ViewParameters[ViewParameter.Customer] = _workContext.DB.Customer.getKundenDetails(location.Id, location.Pos, null);
            UI.ShowViewModel<IEquipmentSearchViewModel>();
            return true;
        }

        public void ScanBarcode()
        {
            EquipmentScanner.Scan(null, BarcodeScanner, Parent);
        }

        void EnableLaserScanner()
        {
            // Logs the flag, which is still false when the wait ended by timeout.
            Log.Event("EnableLaserScanner", new Dictionary<string, string>() { { "IsRegisterInitDialogFinished:", _isRegisterInitDialogFinished.ToString() } });
            if (BarcodeScanner != null)
            {
                BarcodeScanner.Init(true, true);

                // Removing first prevents a second subscription if this runs again.
                BarcodeScanner.OnNewBarcodeFromLaserScanner -= OnNewBarcodeFromLaserScanner;
                BarcodeScanner.OnNewBarcodeFromLaserScanner += OnNewBarcodeFromLaserScanner;

                BarcodeScanner.StartReceivingBarcodesFromLaserScanner();
            }
        }

        /// <summary>
        /// Event is called when the external scanner sends a scanned code
        /// </summary>
        public void OnNewDataFromExternalScanner(object sender, PpccEventArgs<EventNewDataFromExternalScanner> eventArgs)
        {
            var scannedData = eventArgs?.PpccEvent?.Data;
            // Data that cannot be rendered in the "D" format is dropped without any response to
            // the scanner.
            if (scannedData is null || !scannedData.CanConvertToFormat("D"))
            {
                return;
            }

            var scannedCode = "";
            try
            {
                scannedCode = scannedData.ToString("D", null);
            }
            catch (Exception e)
            {
                Log.Error(e);
                _workContext.DB.PPCCManage.SendResponseToScanner(ExternalScannerResponseType.ERROR);
            }

            if (!string.IsNullOrEmpty(scannedCode))
            {
                // OK is sent as soon as processing is queued, before the code has been handled.
                Task.Run(() => EquipmentScanner.ProcessScannedCode(scannedCode, null, null, null, null, null, Parent));
                _workContext.DB.PPCCManage.SendResponseToScanner(ExternalScannerResponseType.OK);
            }
            else
            {
                _workContext.DB.PPCCManage.SendResponseToScanner(ExternalScannerResponseType.BAD_DATA);
            }
        }

        void PlayButtonClicked()
        {

            // Starting the first startable child returns at once. Closing the parent happens only
            // when no child is open, not on hold and start-enabled.
            var nextPossibleChildOrder = ParentOsrTourPosition.ChildTourPositions.FirstOrDefault(cust => !cust.Closed && !cust.OnHold && cust.IsStartEnabled);
            if (nextPossibleChildOrder != null)
            {
                nextPossibleChildOrder.StartAction(nextPossibleChildOrder);
                RaisePropertyChanged(() => TotalQuantity);
                return;
            }

            // Scanning is paused while closing, and every path that leaves without closing resumes
            // it.
            BarcodeScanner.StopReceivingBarcodesFromLaserScanner();

            // A failed register reset aborts the close before any question is asked.
            if (_workContext.Osr.UseRegisters && !OsrRegisterRemoteControl.ResetRegister(_workContext))
            {
                BarcodeScanner.StartReceivingBarcodesFromLaserScanner();
                return;
            }
            // The longer message is used when some children are not start-enabled and will be
            // closed unfilled.
            if (FVMsgBox.ShowMsg(ParentOsrTourPosition.ChildTourPositions.Any(x => !x.IsStartEnabled) ? TextMsgNg.RefuelList_ClosePosition_JumpOvers_msg : TextMsgNg.RefuelList_ClosePosition_msg
                                 , TextMsgNg.RefuelList_ClosePosition_title, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Each child that is not start-enabled is set to ENDE both in memory and in the
                // database, then logged.
                foreach (var emptyChildPosition in ParentOsrTourPosition.ChildTourPositions.Where(x => !x.IsStartEnabled))
                {
                    // Close empty child order
                    emptyChildPosition.OrderState = TourState.ENDE;
                    _workContext.DB.Order.setBestellState(emptyChildPosition.Id, emptyChildPosition.TourId, TourState.ENDE);
                    Log.Event("JumpOverEmptyChildOrder", new Dictionary<string, string>()
                        {
                            { "tourID", emptyChildPosition.TourId.ToString() },
                            { "parentID", emptyChildPosition.ParentId.ToString() },
                            { "id", emptyChildPosition.Id.ToString() }
                        });
                }

                // A failure here returns after the empty children have already been closed.
                if (_workContext.Osr.UseRegisters && !OsrRegisterRemoteControl.ActivateNoFlowTimer(_workContext))
                {
                    // no Flow timer for the remote registers

                    BarcodeScanner.StartReceivingBarcodesFromLaserScanner();
                    return;
                }

                // Dips before unloading are requested only when the delivery affected at least one
                // compartment.
                if (_workContext.Osr.CompartmentsAffectedByOsrDelivery?.Any() == true)
                {
                    CompartmentDipManager.RequestCompartmentDips(_workContext, _workContext.Osr.CompartmentsAffectedByOsrDelivery,
                        Common.DB.Enums.CompartmentDipReadingType.BeforeUnloading, _workContext.TM.TourID, ParentOsrTourPosition.Id);
                }


                // CloseWayPoint and PrintTour run after this, and the parent order is set here as
                // the current tour position, with its customer (the child sales leave none); the
                // additional fields for the parent order are cleared beforehand.
                _workContext.ViewParameters[ViewParameter.TourPosition] = ParentOsrTourPosition;
                _workContext.ViewParameters[ViewParameter.Customer] = _workContext.DB.Customer.getKundenDetails(ParentOsrTourPosition.DataId, ParentOsrTourPosition.DataPos, null);
                _workContext.ViewParameters.Remove(ViewParameter.OsrAdditionalFieldsForParentOrder);

                OrderViewModel.CloseWayPoint(_workContext, ViewParameterHelpers.GetViewParameter<Customer>(_workContext, ViewParameter.Customer));
                _workContext.TM.PrintTour(_workContext.DB.svz.PrintAfterOrderFinished, TextMsgNg.Print_AfterDelivery_Title);

                // Disposes this view model; the announce check below still uses the work context
                // afterwards.
                Close(false);

                CommonTourLogic.CheckIfAnnounceUpcomingArrivalFulfilled(_workContext);
            }
            else
            {
                // Answering No changes nothing and only resumes scanning.
                BarcodeScanner.StartReceivingBarcodesFromLaserScanner();
            }
        }

        void RegistersInventorySetting()
        {
            OsrUI.ShowRegisterCompartmentInventorySelection(false);
        }

        public void Close(bool showMainMenu)
        {
            // The view is closed before Dispose unhooks the scanners.
            CloseView?.Invoke();
            Dispose();
        }

        public bool HandleBackButton()
        {
            // Back presses during a view transition are ignored. True is returned either way, so
            // the press counts as handled.
            if (!UI.IsAboutToTransitionToAnotherView)
            {
                Cancel();
            }
            else
            {
                Log.Trace($"RefuelListViewModel.HandleBackButton: Skipped because UI is in transition to another view");
            }
            return true;
        }

        public void ClearEvents()
        {
        }

        /// <summary>
        /// Called in MvxViewFragmentBetter's Resumed event.
        /// </summary>
        public void ViewResumed()
        {
            // Start flags are recomputed before raising, so child views pick up the new values.
            SetChildTourPositionStartEnabled();

            RaisePropertyChanged(() => ParentOsrTourPosition); // this causes the child views to refresh
            RaisePropertyChanged(() => TotalQuantity);

            // Lets a pending InitRemoteRegisters wait end early.
            _isResumed = true;

        }

        public void ProcessNfcTagScan(object sender, NfcTagScannedEventArgs args)
        {
            var data = args.GetNfcData();

            // Processed in the background with the NFC code type.
            Task.Run(() => EquipmentScanner.ProcessScannedCode(data, null, codeType: TextMsgNg.CodeType_NfcTag, viewModel: Parent));
        }

        public void ViewPaused()
        {
            // Nothing to do here.
        }

        /// <summary>
        /// Called by HandleBackButton.
        /// 
        /// Resets ViewParameters for TourPosition (-> OsrTourPosition).
        /// 
        /// Closes this view.
        /// </summary>
        public void Cancel()
        {
            // Restores the current tour position to the Osr order before returning to the order
            // view.
            _workContext.ViewParameters[ViewParameter.TourPosition] = _workContext.ViewParameters[ViewParameter.OsrTourPosition];

            Close(false);
            UI.ShowViewModel<IOrderViewModel>();
        }

        public override void Dispose()
        {
            // Setting the flag under the lock keeps it from interleaving with the background
            // task's locked check-and-enable.
            lock (_lock)
            {
                _isDisposed = true;
            }

            _workContext.DB.PPCCManage.GetEventHandle<EventNewDataFromExternalScanner>().Received -= OnNewDataFromExternalScanner;

            if (BarcodeScanner != null)
            {
                BarcodeScanner.OnNewBarcodeFromLaserScanner -= OnNewBarcodeFromLaserScanner;
                BarcodeScanner.Dispose();
            }

            if (NfcScanner != null)
            {
                NfcScanner.NfcTagScanned -= ProcessNfcTagScan;
            }

            // Resets the delivery data saver to Default on every dispose.
            _workContext.DeliveryDataSaver.SetState(RegisterDeliveryDataSaverState.Default);

            base.Dispose();
        }

        void OnNewBarcodeFromLaserScanner(string barcode)
        {
            // Each laser barcode is processed on its own thread-pool task.
            Task.Run(() => EquipmentScanner.ProcessScannedCode(barcode, null, scanner: BarcodeScanner, viewModel: Parent));
        }

        void ResumeEquipmentDetailsIfDeliveryIsInProgress()
        {
            // Reopens equipment details after a restart with a delivery in progress, only when
            // both the tour position and the Osr product parameters survived; otherwise it logs an
            // error.
            if (_workContext.Osr.DeliveryIsInProgress)
            {
                if (ViewParameterHelpers.HasViewParameter(_workContext, ViewParameter.TourPosition) &&
                    ViewParameterHelpers.HasViewParameter(_workContext, ViewParameter.OsrProduct))
                {
                    Log.Trace("DortaRia has recovered from an abnormal termination and is ready to resume the last view.");
                    UI.ShowViewModel<IEquipmentDetailsViewModel>();
                }
                else
                {
                    Log.Error("DortaRia failed to resume EquipmentDetails view due to the missing of ViewParameters");
                }
            }
        }

        void SetChildTourPositionStartEnabled()
        {
            if (ParentOsrTourPosition?.ChildTourPositions == null)
            {
                return;
            }

            foreach (var childTourPosition in ParentOsrTourPosition.ChildTourPositions)
            {
                // Example: with multi-customer enabled, a child with no products gets false, so
                // Play skips it and closing the parent ends it as empty. With multi-customer
                // disabled every child gets true.
                childTourPosition.IsStartEnabled = (OSRUseMultiCustomerType)_workContext.DB.svz.OsrUseMultiCustomer == OSRUseMultiCustomerType.disabled ||
                                                    childTourPosition.Products.Any();
            }
        }

        /// <summary>
        /// Sets the Manual-Mode for a remote register
        /// </summary>
        /// <param name="r"></param>
        void SetManualMode(RegisterInventoryConfig r)
        {
            // Registers are in manual mode exactly when the Osr parameters say registers are not
            // used.
            r.ManualMode = !_workContext.Osr.UseRegisters;
        }

        /// <summary>
        /// Recalculates the TotalQuantity when the collection has changed.
        /// </summary>
        void Products_CollectionChange(object sender, NotifyCollectionChangedEventArgs args)
        {
            RaisePropertyChanged(() => TotalQuantity);
        }
        /// <summary>
        /// Compares the given TourPosition with the OSR TourPosition.
        /// </summary>
        /// <param name="tp"></param>
        bool predicate(TourPosition tp)
        {
            // True when the position's DataId and DataPos both equal the parent order's.
            return tp.DataId == ParentOsrTourPosition.DataId &&
                   tp.DataPos == ParentOsrTourPosition.DataPos;
        }

        /// <summary>
        /// Init Remote Registers - waits 2 secs for the ViewResumed() call
        /// then calls OsrRegisterRemoteControl.InitRemote.
        /// </summary>
        void InitRemoteRegisters()
        {
            // Continues after two seconds even if the view never resumed.
            SpinWait.SpinUntil(() => _isResumed, TimeSpan.FromSeconds(2));
            OsrRegisterRemoteControl.InitRemote(_workContext, () =>
            {
                // Sets the finished flag after Cancel, so the constructor's task stops waiting,
                // finds the view disposed and skips the scanner.
                _workContext.Osr.RemoteInitializationNeeded = true; // request another init the next time old registers are tried to be used
                Cancel();
                _isRegisterInitDialogFinished = true;
            }, () =>
            {
                // Lets the view reload the register list after a remote update.
                RaisePropertyChanged(() => Registers);
            }, () =>
            {
                // Marks the dialog finished so the constructor's task can enable the laser scanner
                // without waiting out the timeout.
                _isRegisterInitDialogFinished = true;
            });
        }
    }
}
