using System.Collections.Generic;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.SafetyCheck;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core
{
    /// <summary>
    /// The hub the core and the platform heads share: IoC registrations (on Mvx.IoCProvider), view
    /// model navigation (through IMvxNavigationService; the view model locator maps a contract to
    /// its class), the UI thread, wait dialogs and the helpers that open a screen with its view
    /// parameters.
    /// </summary>
    public static class UI
    {
        private static readonly List<IWaitingViewDialog> OpenWaitDialogs = new List<IWaitingViewDialog>();
        private static int _pendingNavigations;
        private static volatile bool _splashScreenVmLoadingEnded;

        /// <summary>Raised by CloseAllViews; every open view closes itself.</summary>
        public static event Action OnCloseAllViews;

        public static bool IsRunningInXamarinForms { get; set; }

        /// <summary>True while a requested view model is still being created and shown.</summary>
        public static bool IsAboutToTransitionToAnotherView => Volatile.Read(ref _pendingNavigations) > 0;

        #region IoC

        /// <summary>Each resolve creates a new TType.</summary>
        public static void Register<TInterface, TType>() where TType : class, TInterface
            => Mvx.IoCProvider.RegisterType<TInterface, TType>();

        /// <summary>Registers one instance; null drops the one registered before.</summary>
        public static void Register<TInterface>(TInterface instance)
            => Mvx.IoCProvider.RegisterSingleton(typeof(TInterface), instance);

        public static T Resolve<T>() => Mvx.IoCProvider.Resolve<T>();

        /// <summary>False when nothing, or null, is registered for T.</summary>
        public static bool TryResolve<T>(out T instance)
        {
            if (Mvx.IoCProvider.TryResolve(out instance) && instance != null)
                return true;
            instance = default;
            return false;
        }

        public static bool IsWorkContextInitialized() => IsWorkContextInitialized(out _);

        public static bool IsWorkContextInitialized(out IWorkContext workContext)
            => TryResolve(out workContext) && workContext.DB != null;

        #endregion

        #region Messages

        public static MvxSubscriptionToken SubscribeToMsg<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
            => Messenger.Subscribe(deliveryAction);

        public static void UnsubscribeFromMsg<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage
            => Messenger.Unsubscribe<TMessage>(token);

        private static IMvxMessenger Messenger
        {
            get
            {
                lock (OpenWaitDialogs)
                {
                    if (!TryResolve(out IMvxMessenger messenger))
                    {
                        messenger = new MvxMessenger();
                        Register(messenger);
                    }
                    return messenger;
                }
            }
        }

        #endregion

        #region UI thread

        /// <summary>
        /// Runs the action at once on the UI thread, else posts it there; without a dispatcher (no
        /// platform head) it runs on the calling thread.
        /// </summary>
        public static Task RunOnUiThread(Action action)
        {
            if (TryResolve(out IMvxMainThreadAsyncDispatcher dispatcher) && !dispatcher.IsOnMainThread)
                return dispatcher.ExecuteOnMainThreadAsync(action);
            action();
            return Task.CompletedTask;
        }

        public static bool CurrentThreadIsUiThread()
            => !TryResolve(out IMvxMainThreadAsyncDispatcher dispatcher) || dispatcher.IsOnMainThread;

        /// <summary>
        /// Runs the action on a worker thread while the waiting dialog is up; it closes when the
        /// action ends. Errors are logged.
        /// </summary>
        public static Task RunWhileShowingWaitDialog(Action action)
        {
            return Task.Run(() =>
            {
                if (!TryResolve(out IWaitingViewDialog dialog))
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "Exception in action that is executed in RunWhileShowingWaitDialog");
                    }
                    return;
                }

                lock (OpenWaitDialogs)
                    OpenWaitDialogs.Add(dialog);
                try
                {
                    dialog.RunWhileShowingDialog(action);
                }
                finally
                {
                    lock (OpenWaitDialogs)
                        OpenWaitDialogs.Remove(dialog);
                }
            });
        }

        /// <summary>Closes the waiting dialogs opened by RunWhileShowingWaitDialog.</summary>
        public static void CloseWaitDialogs()
        {
            List<IWaitingViewDialog> dialogs;
            lock (OpenWaitDialogs)
            {
                dialogs = OpenWaitDialogs.ToList();
                OpenWaitDialogs.Clear();
            }
            foreach (var dialog in dialogs)
                dialog.Close();
        }

        public static void SetSplashScreenVmLoadingEnded() => _splashScreenVmLoadingEnded = true;

        public static void WaitUntilViewIsClosed(IMvxViewModel viewModel)
        {
            if (TryResolve(out IUiHelper helper))
                helper.WaitUntilViewIsClosed(viewModel);
        }

        public static void WaitUntilViewIsShown(IMvxViewModel viewModel)
        {
            if (TryResolve(out IUiHelper helper))
                helper.WaitUntilViewIsShown(viewModel);
        }

        public static void WaitUntilViewIsShown<TViewModel>()
        {
            if (TryResolve(out IUiHelper helper))
                helper.WaitUntilViewIsShown<TViewModel>();
        }

        #endregion

        #region Navigation

        public static void ShowViewModel<TViewModel>() => ShowViewModel(typeof(TViewModel));

        /// <summary>
        /// Asks the navigation service for the view model (a contract is turned into its class by
        /// the view model locator) and returns without waiting for the view.
        /// </summary>
        public static void ShowViewModel(Type viewModelType)
        {
            Interlocked.Increment(ref _pendingNavigations);
            Task<bool> navigation;
            try
            {
                navigation = Resolve<IMvxNavigationService>().Navigate(viewModelType);
            }
            catch (Exception e)
            {
                Interlocked.Decrement(ref _pendingNavigations);
                Log.Error(e, "ShowViewModel " + viewModelType.Name);
                return;
            }

            navigation.ContinueWith(t =>
            {
                Interlocked.Decrement(ref _pendingNavigations);
                if (t.IsFaulted)
                    Log.Error(t.Exception?.GetBaseException(), "ShowViewModel " + viewModelType.Name);
            });
        }

        /// <summary>Raises OnCloseAllViews, so every open view closes itself.</summary>
        public static void CloseAllViews()
        {
            Log.Trace("UI.CloseAllViews");
            OnCloseAllViews?.Invoke();
        }

        /// <summary>
        /// Shows the screen that follows the given one on the way from login to the main menu:
        /// login, then the device change when this device's serial differs from the one
        /// registered for the vehicle, then the session-start check list when a new session needs
        /// start time, cash or mileage, then the onboard inventory when it must be confirmed at
        /// login, then the main menu. Returns the contract shown, or null when nothing follows.
        /// </summary>
        public static Type ShowNextViewModel(object currentViewModel)
        {
            var next = GetNextViewModel(currentViewModel);
            Log.Trace($"UI.ShowNextViewModel {currentViewModel?.GetType().Name} -> {next?.Name}");
            if (next == typeof(IInventoryViewModel))
                ShowInventory(true);
            else if (next != null)
                ShowViewModel(next);
            return next;
        }

        internal static Type GetNextViewModel(object currentViewModel)
        {
            switch (currentViewModel)
            {
                case ILoginViewModel _:
                    return DeviceServerInfoCheck.CheckIfDeviceSerialDiffersFromRegisteredSerial()
                        ? typeof(IChangeDeviceViewModel)
                        : NextAfterDeviceCheck();
                case IChangeDeviceViewModel _:
                case IDeviceSelectionViewModel _:
                    return NextAfterDeviceCheck();
                case ISafetyCheckLoginViewModel _:
                    return NextAfterSessionStart();
                case IInventoryViewModel inventory:
                    // Opened from the menu the inventory only closes; the main menu is still there.
                    return inventory.UseConfirmation ? typeof(IMainMenuViewModel) : null;
                default:
                    return typeof(IMainMenuViewModel);
            }
        }

        private static Type NextAfterDeviceCheck()
        {
            var wc = Resolve<IWorkContext>();
            var sessionOpen = wc.TagesStartState == SessionStatus.SessIsStarted || wc.TagesStartState == SessionStatus.SessIsBeginFound;
            return !sessionOpen && wc.DB.svz.NeedToEnterInformationAtSessionStart()
                ? typeof(ISafetyCheckLoginViewModel)
                : NextAfterSessionStart();
        }

        private static Type NextAfterSessionStart()
        {
            var svz = Resolve<IWorkContext>().DB.svz;
            return svz.GetBool(SvzValues.ShowInventoryConfirmation)
                   && !svz.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled)
                ? typeof(IInventoryViewModel)
                : typeof(IMainMenuViewModel);
        }

        /// <summary>The depot menu stands in for the tour list when tours are disabled.</summary>
        public static void ShowTourList(IWorkContext workContext)
        {
            if (workContext.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.ToursDisabled))
                ShowViewModel<IDepotMenuViewModel>();
            else
                ShowViewModel<ITourListViewModel>();
        }

        /// <summary>Shows the tour kept in the Tour view parameter (the depot menu when tours are disabled).</summary>
        public static void ShowTour(IWorkContext workContext)
        {
            if (workContext.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.ToursDisabled))
            {
                ShowTourList(workContext);
                return;
            }
            if (!workContext.HasViewParameter(ViewParameter.Tour))
            {
                Log.Error("ShowTour called without a tour; the tour list is shown instead");
                ShowTourList(workContext);
                return;
            }
            ShowViewModel<ITourViewModel>();
        }

        /// <summary>With confirmation the inventory must be confirmed and cannot be left with back.</summary>
        public static void ShowInventory(bool useConfirmation)
        {
            Resolve<IWorkContext>().ViewParameters[ViewParameter.InventoryUseConfirmation] = useConfirmation;
            ShowViewModel<IInventoryViewModel>();
        }

        public static void ShowStockReconciliation(Action doneAction, Action cancelAction, StockReconciliationMode mode, Action closeAction = null)
        {
            var wc = Resolve<IWorkContext>();
            wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = doneAction;
            wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionCancel] = cancelAction;
            wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionClose] = closeAction;
            wc.ViewParametersNotSerialized[ViewParameterNotSerialized.StockReconciliationMode] = mode;
            ShowViewModel<IStockReconciliationViewModel>();
        }

        /// <summary>The summary of the active tour before it closes; it runs done when confirmed (and signed), cancel on home.</summary>
        public static void ShowTourSummary(Action doneAction, Action cancelAction)
        {
            var wc = Resolve<IWorkContext>();
            wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = doneAction;
            wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionCancel] = cancelAction;
            ShowViewModel<ITourSummaryViewModel>();
        }

        /// <summary>
        /// Opens a screen through show(done, cancel) and blocks the calling (non-UI) thread until
        /// the screen calls one of them; true for done.
        /// </summary>
        public static bool ShowViewAndWaitForOkOrCancel(Action<Action, Action> show)
        {
            var ok = false;
            using (var closed = new ManualResetEventSlim(false))
            {
                show(() =>
                {
                    ok = true;
                    closed.Set();
                }, () => closed.Set());
                closed.Wait();
            }
            return ok;
        }

        public static void ShowSafetyCheck(SafetyGroup safetyGroup, Action doneAction = null, Action cancelAction = null)
        {
            var wc = Resolve<IWorkContext>();
            wc.ViewParameters[ViewParameter.SafetyCheckGroup] = safetyGroup;
            wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = doneAction;
            wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionCancel] = cancelAction;
            ShowViewModel<ISafetyCheckViewModel>();
        }

        public static void ShowLogoutSafetyCheck(Action doneAction, Action cancelAction)
            => ShowSafetyCheck(SafetyGroup.Logout, doneAction, cancelAction);

        /// <summary>
        /// One vehicle inspection per vehicle or trailer id that has check items (as the logout check is
        /// shown only when it exists), one after the other; the done action runs after the last one.
        /// </summary>
        public static void ShowVehicleInspectionSafetyCheck(Action doneAction, IEnumerable<int> vehicleIds,
            ShowVehicleInspectionType inspectionType = ShowVehicleInspectionType.Never)
        {
            var pending = new Queue<int>((vehicleIds ?? Enumerable.Empty<int>())
                .Where(id => Resolve<IWorkContext>().DB.SafetyCheck.getSafetyCheck(SafetyGroup.VehicleInspection, id, null).Count > 0));
            void ShowNext()
            {
                if (pending.Count == 0)
                {
                    doneAction?.Invoke();
                    return;
                }
                var wc = Resolve<IWorkContext>();
                wc.ViewParameters[ViewParameter.SafetyCheckExtId] = pending.Dequeue();
                wc.ViewParameters[ViewParameter.VehicleInspectionType] = inspectionType;
                ShowSafetyCheck(SafetyGroup.VehicleInspection, ShowNext);
            }
            ShowNext();
        }

        public static void ShowSafetyCheckWarningDialog(IEnumerable<SafetyCheckValue> failedItems,
            TerminateSafetyCheckOptions option = TerminateSafetyCheckOptions.None, Action terminateAction = null)
        {
            var dialog = Resolve<ISafetyCheckWarningDialog>();
            dialog.InitDialog(failedItems, option, terminateAction);
            dialog.ShowDialog();
        }

        /// <summary>Asks for a mileage starting from the given one; false when cancelled.</summary>
        public static bool ShowMileageDialog(ref decimal mileage)
        {
            var dialog = Resolve<IDecimalPickerDialog>();
            dialog.SetTitle(TextMsgNg.Mileage_dialog_title);
            dialog.SetEditValue(mileage);
            var entered = dialog.ShowDialog();
            if (entered <= 0)
                return false;
            mileage = entered;
            return true;
        }

        public static void ShowNewExpenseViewModel(CashBalanceType cashBalanceType)
        {
            Resolve<IWorkContext>().ViewParametersNotSerialized[ViewParameterNotSerialized.ViewModelParameter1] = cashBalanceType;
            ShowViewModel<INewExpenseViewModel>();
        }

        public static void ShowReceiptManagement() => ShowViewModel<IReceiptManagementViewModel>();

        public static void ShowTourPrintDialog(bool activeTourExists)
        {
            var dialog = Resolve<ITourPrintDialog>();
            dialog.ActiveTourExists = activeTourExists;
            dialog.ShowDialogNonBlocking();
        }

        /// <summary>The print dialog for the tour being driven.</summary>
        public static void ShowTourQuickPrintDialog() => ShowTourPrintDialog(true);

        /// <summary>A new work time span; null when cancelled.</summary>
        public static TimeEntry ShowCreateTimeLogWork()
            => ShowCreateTimeLog(new[] { ZeiterfassungTyp.Arbeit }, null, null, true);

        /// <summary>
        /// A break from now: its end follows the clock until the driver saves it, which stores the
        /// break.
        /// </summary>
        public static void ShowCreateTimeLogBreak()
        {
            var wc = Resolve<IWorkContext>();
            wc.ViewParameters[ViewParameter.CreateTimeLogTimeTyp] = new[] { ZeiterfassungTyp.Suspend };
            wc.ViewParameters[ViewParameter.CreateTimeLogTimeSpan] = true;
            wc.ViewParameters[ViewParameter.CreateTimeLogActivateAutoTimer] = true;
            wc.ViewParameters[ViewParameter.CreateTimeLogActivateAutoTimerDateTime] = DateTime.Now;
            using (var dialog = Resolve<ITimeLogDialog>())
                dialog.ShowDialog();
        }

        /// <summary>The time log dialog in edit mode on a stored entry, which it saves or deletes itself.</summary>
        public static void ShowEditTimeLog(int entryId)
        {
            Resolve<IWorkContext>().ViewParameters[ViewParameter.EditTimeLogEntryId] = entryId;
            using (var dialog = Resolve<ITimeLogDialog>())
                dialog.ShowDialog();
        }

        /// <summary>The loading time span from the start of loading to the given end; null when cancelled.</summary>
        public static TimeEntry ShowCreateTimeLogLoading(DateTime from, DateTime to, bool cancelEnabled = true)
            => ShowCreateTimeLog(new[] { ZeiterfassungTyp.beladen }, from, to, cancelEnabled);

        private static TimeEntry ShowCreateTimeLog(ZeiterfassungTyp[] timeTypes, DateTime? from, DateTime? to, bool cancelEnabled)
        {
            var wc = Resolve<IWorkContext>();
            wc.ViewParameters[ViewParameter.CreateTimeLogTimeTyp] = timeTypes;
            wc.ViewParameters[ViewParameter.CreateTimeLogTimeSpan] = true;
            if (from.HasValue)
                wc.ViewParameters[ViewParameter.CreateTimeLogFrom] = from.Value;
            if (to.HasValue)
                wc.ViewParameters[ViewParameter.CreateTimeLogTo] = to.Value;
            using (var dialog = Resolve<ITimeLogDialog>())
                return dialog.ShowDialogWithResult(cancelEnabled);
        }

        public static void ShowOrderProductDetailSale(VerkTempLine tempLine) => ShowOrderProductDetail(tempLine);

        public static void ShowOrderProductDetailLoading(VerkTempLine tempLine) => ShowOrderProductDetail(tempLine);

        private static void ShowOrderProductDetail(VerkTempLine tempLine)
        {
            Resolve<IWorkContext>().ViewParameters[ViewParameter.SaleTmpLine] = tempLine;
            ShowViewModel<IOrderProductDetailViewModel>();
        }

        /// <summary>The chosen contract price; null when cancelled.</summary>
        public static CustomerContractSelectionItem ShowCustomerContractSelectionDialog(TourPositionOrder tourPosition, ProductOrder product, decimal defaultPrice = 0)
        {
            var dialog = Resolve<ICustomerContractSelectionDialog>();
            dialog.InitDialog(tourPosition, product, defaultPrice);
            return dialog.ShowDialog();
        }

        /// <summary>The assessment of the current stop (loading or delivery point).</summary>
        public static void ShowDeliveryPointOrLoadingPointAssessment() => ShowViewModel<IAssessmentViewModel>();

        /// <summary>
        /// The general assessment: the only one configured, or the one picked from the list when
        /// there are several. The forms are looked up while the waiting dialog shows, and it closes
        /// once the assessment is asked for.
        /// </summary>
        public static void ShowWaitingDialogAndGeneralAssessment()
        {
            RunWhileShowingWaitDialog(() =>
            {
                var wc = Resolve<IWorkContext>();
                var formIds = wc.DB.svz.GeneralAssessments;
                int? formId = null;
                if (formIds.Count == 1)
                {
                    formId = formIds[0];
                }
                else if (formIds.Count > 1)
                {
                    CloseWaitDialogs();
                    var dialog = Resolve<IListSelectionDialog<SimpleListItem>>();
                    dialog.InitDialog(formIds.Select(id => new SimpleListItem { Id = id, Text = Assessment.AssessmentDb.LoadAssessmentName(id) }).ToList());
                    formId = dialog.ShowDialog()?.Id;
                }

                if (formId == null)
                    return;
                wc.ViewParameters[ViewParameter.AssessmentId] = formId;
                ShowViewModel<IAssessmentViewModel>();
            });
        }

        #endregion
    }
}
