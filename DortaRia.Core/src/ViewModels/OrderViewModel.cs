using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ToolBar;
using DortaRia.Core.Tour;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.Images;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// The stop before its delivery: customer or load location, order and purchase order numbers,
    /// planned products and the customer's photos. The play button starts the delivery (the sale),
    /// which opens the order's product list; the order and purchase order numbers can be changed
    /// and the arrival can be announced to the customer.
    /// </summary>
    public class OrderViewModel : DortaRiaBaseViewModel, IOrderViewModel
    {
        private readonly IWorkContext _context;
        private TourPosition _tourPosition;

        public OrderViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _context))
            {
                return;
            }

            _tourPosition = _context.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            Type = _context.GetViewParameterOrDefault<OrderActionTyp?>(ViewParameter.OrderActionTyp)
                   ?? (_tourPosition?.IsLoading == true ? OrderActionTyp.loadloc : OrderActionTyp.customer);
            ActualLoadLocation = _context.GetViewParameterOrDefault<LoadLocation>(ViewParameter.LoadLocation);
            ActualCustomer = _context.GetViewParameterOrDefault<Customer>(ViewParameter.Customer);
            if (ActualCustomer == null && _tourPosition != null && !_tourPosition.IsLoading)
            {
                ActualCustomer = _context.DB.Customer.getKundenDetails(_tourPosition.DataId, _tourPosition.DataPos, null);
                _context.ViewParameters[ViewParameter.Customer] = ActualCustomer;
            }
            OrderDate = _tourPosition?.OrderDate ?? DateTime.Now;
            AppStates = UI.Resolve<ViewableAppStates>();
            DriverTimeLog = new DriverTimeLogToolbarVisibility();
            ActionBarDriverTimeLogHelper.HideSubMenu(_context, DriverTimeLog);
        }

        #region Order

        public TourPosition TourPosition
        {
            get => _tourPosition;
            set
            {
                _tourPosition = value;
                RaiseAllPropertiesChanged();
            }
        }

        public Customer ActualCustomer { get; set; }

        public LoadLocation ActualLoadLocation { get; set; }

        public OrderActionTyp Type { get; set; }

        public DateTime OrderDate { get; set; }

        public List<Product> ProductList => _tourPosition?.Products?.Where(p => !p.IsTextProduct).ToList() ?? new List<Product>();

        public bool ShowProductList => ProductList.Count > 0;

        public bool ShowProductListHeader => ShowProductList;

        public string ProductListTitle => _tourPosition?.IsLoading == true ? TextMsgNg.ActionBar_orderproducts : TextMsgNg.Order_land_product;

        public List<EditableDataField> AdditionalFields { get; } = new List<EditableDataField>();

        public DriverTimeLogToolbarVisibility DriverTimeLog { get; }

        public void Refresh()
        {
            ActualCustomer?.ImageManager?.Refresh();
            RaiseAllPropertiesChanged();
        }

        #endregion

        #region Play button: start the delivery

        public bool IsPlayButtonEnabled => _tourPosition != null && !_tourPosition.Closed;

        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(StartDelivery, ViewIsNotClosing);

        /// <summary>
        /// Starts the sale (or loading) of this stop; the tour manager opens the product list, or
        /// closes a way point at once.
        /// </summary>
        public void StartDelivery()
        {
            if (!IsPlayButtonEnabled)
            {
                return;
            }
            if (!_context.TourOpenedInThisSession)
            {
                _context.TourOpenedInThisSession = true;
            }
            // An OSR site order (reached by the refuel list's back) goes on on its refuel list, as after the customer
            // safety check (SafetyCheckViewModel.ContinueSaleAfterCustomerSafetyCheck).
            if (_tourPosition.IsOsr && _tourPosition.ParentId == 0)
            {
                TourViewModel.StartTourPosition(_context, _tourPosition);
                return;
            }
            // The customer's first unload point is pre-selected as the tank of the product added first (tSVZ 211).
            if (ActualCustomer != null && _context.DB.svz.TankSelectionOptions.HasFlag(TankSelectionOptions.AutoSelectFirstUnloadPointAtStartOfOrder)
                && _context.DB.UnloadPoint.GetFirstAbladeDetails(ActualCustomer, null) is { } firstUnloadPoint)
            {
                _context.ViewParameters[ViewParameter.PreSelectedTankNr] = firstUnloadPoint.ID;
            }
            // A customer who requires it authorises the order's delivery first; the delivery starts
            // once authorised, as from Play (a refusal skips the stop's orders and returns to the tour).
            if (ActualCustomer?.DeliveryAuthRequired == true && !_tourPosition.DeliveryAuthorizationExists)
            {
                _context.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = new Action(() =>
                {
                    _tourPosition.DeliveryAuthorizationExists = true;
                    if (!_tourPosition.IsJumpOver)
                        StartDelivery();
                });
                UI.ShowViewModel<IDeliveryAuthorizationViewModel>();
                return;
            }
            // With the customer time log on, the time at the customer is logged first; its Finish
            // starts the delivery.
            if (_context.DB.svz.GetBool(SvzValues.ShowCustomerTimeLog))
            {
                var aufbauPartPos = _tourPosition.AufbauPartPos;
                _context.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = new Action(() => _context.TM.tmStart(aufbauPartPos));
                UI.ShowViewModel<ICustomerTimeLogViewModel>();
                return;
            }
            _context.TM.tmStart(_tourPosition.AufbauPartPos);
        }

        #endregion

        #region Arrival announcement

        public System.Timers.Timer AnfahrtSendTimer { get; set; }

        public bool AnfahrtEventSent { get; set; }

        public bool AnnounceUpcomingArrivalVisible =>
            !AnfahrtEventSent && ActualCustomer?.ArrivalNotification == true && _context.DB.svz.GetBool(SvzValues.AnnounceUpcomingArrival);

        /// <summary>
        /// Tells the office the vehicle is on its way to this customer; sent once per stop.
        /// </summary>
        public IMvxCommand AnnounceUpcomingArrivalCommand => new MvxCommand(() =>
        {
            if (!AnnounceUpcomingArrivalVisible)
            {
                return;
            }
            _context.DB.gpsDB.SetArrivalAnnouncement(_tourPosition.TourId, _tourPosition.Id, ActualCustomer.ID, ActualCustomer.POS);
            _context.DB.LiveDataSender?.DataHasChanged();
            AnfahrtEventSent = true;
            RaisePropertyChanged(nameof(AnnounceUpcomingArrivalVisible));
        });

        #endregion

        #region Numbers

        public bool IsChangeOrderNoVisible => _context.DB.svz.ChangeOrderNumber && _tourPosition?.IsLoading == false;

        public bool IsChangePurchaseOrderNoVisible => _context.DB.svz.ChangePurchaseOrderNumber && _tourPosition?.IsLoading == false;

        public IMvxCommand ChangeOrderNumberCommand => new MvxCommand(ChangeOrderNumber);

        public IMvxCommand ChangePurchaseOrderNumberCommand => new MvxCommand(ChangePurchaseOrderNumber);

        public void ChangeOrderNumber() => ChangeOrderNumber(_context, _tourPosition, () => RaisePropertyChanged(nameof(TourPosition)));

        public void ChangePurchaseOrderNumber() => ChangePurchaseOrderNumber(_context, _tourPosition, () => RaisePropertyChanged(nameof(TourPosition)));

        /// <summary>
        /// Asks for a new order number and stores it with the order; the dialog blocks, so it runs
        /// off the UI thread and done runs on the UI thread afterwards.
        /// </summary>
        internal static void ChangeOrderNumber(IWorkContext context, TourPosition tourPosition, Action done) =>
            EditNumber(TextMsgNg.Message_OrderNumber, tourPosition.OrderNumber, false, null, number =>
            {
                tourPosition.OrderNumber = number;
                context.DB.Order.SetOrderNumber(tourPosition.TourId, tourPosition.Id, number);
            }, context, done);

        /// <summary>
        /// As ChangeOrderNumber, for the customer's purchase order number, which some customers
        /// require.
        /// </summary>
        internal static void ChangePurchaseOrderNumber(IWorkContext context, TourPosition tourPosition, Action done) =>
            EditNumber(TextMsgNg.Message_PurchaseOrderNumber, tourPosition.PurchaseOrderNumber, tourPosition.PoNumberMandatory,
                TextMsgNg.Message_PurchaseOrderNumberMandatory, number =>
                {
                    tourPosition.PurchaseOrderNumber = number;
                    context.DB.Order.SetPurchaseOrderNumber(tourPosition.TourId, tourPosition.Id, number);
                }, context, done);

        private static void EditNumber(string title, string current, bool mandatory, string mandatoryMessage, Action<string> store, IWorkContext context, Action done)
        {
            Task.Run(() =>
            {
                string number;
                using (var dialog = UI.Resolve<IEditTextDialog>())
                {
                    dialog.Initialize(title, current, 50, mandatory, mandatoryMessage);
                    number = dialog.ShowDialog();
                }
                // Null means cancelled.
                if (number == null || number == current)
                {
                    return;
                }
                store(number.Trim());
                context.DB.LiveDataSender?.DataHasChanged();
                UI.RunOnUiThread(done);
            });
        }

        #endregion

        #region Photos, navigation, assessment

        public IMvxCommand TakePictureCommand => new MvxCommand(TakePicture);

        public void TakePicture() => TakeCustomerPicture(_context, ActualCustomer);

        /// <summary>
        /// A photo of the customer's site (shown in its site images); with several unload points the
        /// driver pins it to one of them. The customer's images are read again once it is taken.
        /// </summary>
        internal static void TakeCustomerPicture(IWorkContext context, Customer customer)
        {
            context.ViewParametersNotSerialized[ViewParameterNotSerialized.ImageStore] = new CustomerImageStore(customer, () =>
            {
                using var dialog = UI.Resolve<IUnloadLocationDialog>();
                dialog.Init(customer.ID, customer.POS);
                return dialog.ShowDialog().Item1 ?? 0;
            });
            context.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = new Action(() => customer.ImageManager?.Refresh());
            UI.ShowViewModel<ICameraViewModel>();
        }

        public IMvxCommand OpenFullSizeImageCommand => new MvxCommand(UI.ShowViewModel<IFullImageViewModel>, () => ActualCustomer?.ImageManager?.ImageCount > 0);

        public IMvxCommand NavigateToAddressCommand => new MvxCommand(() =>
        {
            if (!NavigationHelper.NavigateRoute(_tourPosition))
            {
                NavigationHelper.NavigateToAddress(Type, ActualCustomer);
            }
        });

        public bool IsAssessmentVisible => ActionBarHelper.IsAssessmentVisible();

        public string AssessmentButtonText => ActionBarHelper.GetAssessmentButtonText(TextMsgNg.Menu_assessment);

        public IMvxCommand AssessmentCommand => new MvxCommand(UI.ShowDeliveryPointOrLoadingPointAssessment);

        public bool IsDeliveryPointAssessmentVisible => _tourPosition?.AssessmentFormId > 0;

        public bool IsPaymentReceiptVisible => _context.DB.svz.CashBalanceOptions.HasFlag(CashBalanceOptions.PaymentReceipt);

        #endregion

        #region Print, trailer, app states

        public IMvxCommand PrintCommand => new MvxCommand(() => UI.ShowTourPrintDialog(true));

        public IMvxCommand QuickPrintCommand => new MvxCommand(UI.ShowTourQuickPrintDialog);

        public bool IsPrintVisible => ActionBarHelper.IsTourPrintVisible();

        public bool IsQuickPrintVisible => false;

        public bool IsTrailerSwapVisible => ActionBarHelper.IsTrailerSwapVisible(
            _tourPosition?.IsLoading == true ? AllowTrailerSwap.OnOrderScreenForLoading : AllowTrailerSwap.OnOrderScreenForDelivery);

        public void AddTrailer()
        {
            // The trailer selection waits on a dialog, so it runs off the UI thread the menu calls from.
            Task.Run(() => new TrailerSelectionHelper(_context, IsTrailerSwapVisible).AddTrailer());
        }

        public ViewableAppStates AppStates { get; }

        public IMvxCommand ShowMessagesCommand => new MvxCommand(UI.ShowViewModel<IMessageListViewModel>);

        public string EcoScore { get; set; }

        #endregion

        #region Cancel and close

        public IMvxCommand CancelCommand => new MvxCommand(Cancel);

        /// <summary>
        /// Leaves the stop undelivered and returns to the tour.
        /// </summary>
        public void Cancel()
        {
            _context.ViewParameters.Remove(ViewParameter.Customer);
            _context.ViewParameters.Remove(ViewParameter.TourPosition);
            UI.ShowTour(_context);
            Dispose();
        }

        /// <summary>
        /// Ends the current stop without a sale (a way point, or an OSR site order after its
        /// equipment was refuelled): the order is marked finished and the tour shows again.
        /// </summary>
        public static void CloseWayPoint(IWorkContext context, Customer customer)
        {
            var tourPosition = context.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            if (tourPosition != null)
            {
                tourPosition.OrderState = TourState.ENDE;
                context.DB.Order.setBestellState(tourPosition.Id, tourPosition.TourId, TourState.ENDE);
            }
            context.DB.LiveDataSender?.DataHasChanged();
            context.ViewManager.CloseBestellung(false);
        }

        public IViewModelWithChild Parent { get; set; }

        public void ViewResumed()
        {
            _context.ViewParameters[ViewParameter.IsTrailerSwap] = IsTrailerSwapVisible;
        }

        public void ViewPaused()
        {
        }

        public void ClearEvents()
        {
        }

        public void Close(bool showMainMenu)
        {
            Dispose();
        }

        public bool HandleBackButton()
        {
            if (!UI.IsAboutToTransitionToAnotherView)
            {
                Cancel();
            }
            return true;
        }

        #endregion
    }
}
