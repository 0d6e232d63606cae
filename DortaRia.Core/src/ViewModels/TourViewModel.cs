using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using DortaRia.Common.MobileLogging;
using DortaRia.Common.TripOptimize.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.TourOptimization;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ToolBar;
using DortaRia.Core.Tour;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewModels
{
    using Tour = DortaRia.Core.ViewContracts.Data.Tour;

    /// <summary>
    /// The started tour with its stops. Tapping an open stop (or the play button, for the first
    /// one) opens its order; stops can be skipped, new orders, loadings and OSR orders added, and
    /// the tour paused, printed, navigated or closed. Closed stops are hidden unless shown on
    /// request.
    /// </summary>
    public class TourViewModel : DortaRiaBaseViewModel, ITourViewModel
    {
        private readonly IWorkContext _context;
        private List<TourPosition> _allTourPositions = new List<TourPosition>();
        private bool _closedPositionsVisible;
        private bool _showNewTourPosOptions;
        private double _totalQuantity;

        public TourViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _context))
            {
                return;
            }

            Tour = _context.GetViewParameter<Tour>(ViewParameter.Tour);
            AppStates = UI.Resolve<ViewableAppStates>();
            LoadTourPositions();
        }

        #region Tour and stops

        public Tour Tour { get; }

        public UiSafeObservableCollection<TourPosition> TourPositions { get; } = new UiSafeObservableCollection<TourPosition>();

        public ObservableCollection<TourPosition> VisibleTourPositions { get; } = new UiSafeObservableCollection<TourPosition>();

        public int NumberOfOrderPositions => _allTourPositions.Count(tp => !tp.IsLoading);

        public int FirstOpenTourPositionIndex => VisibleTourPositions.ToList().FindIndex(IsStartable);

        public ProductLoadStatusViewModel ProductLoadStatus { get; } = new ProductLoadStatusViewModel();

        public double TotalQuantity
        {
            get => _totalQuantity;
            set => SetProperty(ref _totalQuantity, value);
        }

        public bool TotalQuantityVisible { get; set; }

        public bool ClosedPositionsVisible
        {
            get => _closedPositionsVisible;
            set
            {
                SetProperty(ref _closedPositionsVisible, value);
                UpdateVisibleTourPositions();
            }
        }

        public IMvxCommand ToggleClosedPositionsVisible => new MvxCommand(() => ClosedPositionsVisible = !ClosedPositionsVisible);

        public bool ShowTourInfoOnStart => _context.DB.svz.GetBool(SvzValues.AutoExpandTourInfo);

        /// <summary>
        /// (Re)loads the stops of the tour; each open stop starts its order when tapped.
        /// </summary>
        public void LoadTourPositions()
        {
            _allTourPositions = TourPositionsLoader.LoadTourPositions(_context, Tour.Id, false, true, false).ToList();
            TourPositions.Clear();
            foreach (var tourPosition in _allTourPositions)
            {
                tourPosition.StartAction = StartTourPosition;
                TourPositions.Add(tourPosition);
            }

            TotalQuantity = _allTourPositions.Where(tp => !tp.IsLoading)
                .SelectMany(tp => tp.Products ?? new ObservableCollection<Product>())
                .Where(p => !p.IsTextProduct)
                .Sum(p => p.Sold ? p.SoldAmount : (double)p.PlannedAmount);
            TotalQuantityVisible = TotalQuantity > 0;
            ProductLoadStatus.Refresh(_allTourPositions);
            UpdateVisibleTourPositions();
        }

        private void UpdateVisibleTourPositions()
        {
            var visible = TourPositionsLoader.GetVisibleTourPositions(_context, TourPositions, ClosedPositionsVisible);
            VisibleTourPositions.Clear();
            foreach (var tourPosition in visible)
            {
                VisibleTourPositions.Add(tourPosition);
            }
            RaisePropertyChanged(nameof(FirstOpenTourPositionIndex));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }

        private static bool IsStartable(TourPosition tp) => !tp.Closed && !tp.IsJumpOver && tp.IsStartEnabled;

        public IMvxCommand<TourPosition> TourPositionClickCommand => new MvxCommand<TourPosition>(tp =>
        {
            // Finished stops only unfold their details.
            if (!IsStartable(tp))
            {
                tp.Expanded = !tp.Expanded;
                return;
            }
            StartTourPosition(tp);
        });

        public void StartTourPosition(TourPosition tp) => StartTourPosition(_context, tp);

        /// <summary>
        /// Makes the stop the current one and opens its order screen (the refuel list for an OSR site order;
        /// the refuel list's Play starts its child orders with this too, each on its order screen).
        /// </summary>
        public static void StartTourPosition(IWorkContext context, TourPosition tp)
        {
            if (!IsStartable(tp))
            {
                return;
            }

            PendingTimedActions.CommitAll();
            context.ViewParameters[ViewParameter.TourPosition] = tp;
            // The order screen takes the stop's customer, not one chosen before (the refuel list's customer search).
            context.ViewParameters.Remove(ViewParameter.Customer);
            var activeData = FvRegistry.Resolve<ActiveDataInfo>();
            activeData.TourAufbauID = tp.AufbauId;
            activeData.TourAufbauPartPos = tp.AufbauPartPos;

            if (tp.IsOsr && tp.ParentId == 0)
            {
                context.ViewParameters[ViewParameter.OsrTourPosition] = tp;
                OsrUI.ShowRefuelListViewModel();
            }
            else
            {
                UI.ShowViewModel<IOrderViewModel>();
            }
        }

        #endregion

        #region Skip

        public bool IsSkipBySwiping => _context.DB.svz.GetEnum<OrderSkipOptions>(SvzValues.OrderSkipOptions).HasFlag(OrderSkipOptions.AllowSkipBySwiping);

        public IMvxCommand<TourPosition> JumpOverTourPositionCommand => new MvxCommand<TourPosition>(JumpOverTourPosition);

        /// <summary>
        /// Skips the stop after the driver confirmed it; it stays in the list as skipped.
        /// </summary>
        public void JumpOverTourPosition(TourPosition tp)
        {
            if (tp == null || !IsStartable(tp))
            {
                return;
            }

            Task.Run(() =>
            {
                _context.ViewParameters[ViewParameter.TourPosition] = tp;
                if (!CommonTourLogic.ConfirmJumpOver(_context))
                {
                    return;
                }
                CommonTourLogic.SetOrderToJumpOver(tp, _context, false);
                _context.DB.LiveDataSender?.DataHasChanged();
                TourPositionsLoader.ClearLastLoadedTourPositions(_context);
                UI.RunOnUiThread(LoadTourPositions);
            });
        }

        #endregion

        #region New stops

        public bool ShowNewTourPosOptions
        {
            get => _showNewTourPosOptions;
            set => SetProperty(ref _showNewTourPosOptions, value);
        }

        public IMvxCommand ToggleShowNewTourPosOptionsCommand => new MvxCommand(() => ShowNewTourPosOptions = !ShowNewTourPosOptions);

        public bool InventoryManagementDisabled => _context.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled);

        public bool IsNewOrderEnabled => _context.DB.svz.GetBool(SvzValues.AllowUnplannedOrder);

        public bool IsNewLoadingEnabled => !InventoryManagementDisabled && _context.DB.svz.GetBool(SvzValues.AllowUnplannedLoading);

        public bool IsNewOsrOrderEnabled => _context.DB.svz.GetBool(SvzValues.AllowUnplannedOsrOrder);

        public bool IsNewItemsEnabled => IsNewOrderEnabled || IsNewLoadingEnabled || IsNewOsrOrderEnabled;

        public IMvxCommand CreateNewOrderCommand => new MvxCommand(() =>
        {
            ShowNewTourPosOptions = false;
            CommonTourLogic.StartBestellungNeu(_context, _context.DB.LiveDataSender.AutoImportDisabled);
        }, () => IsNewOrderEnabled);

        public IMvxCommand CreateNewLoadingCommand => new MvxCommand(() =>
        {
            ShowNewTourPosOptions = false;
            CommonTourLogic.StartBeladungNeu(_context, _context.DB.LiveDataSender.AutoImportDisabled);
        }, () => IsNewLoadingEnabled);

        public IMvxCommand CreateNewOsrOrderCommand => new MvxCommand(() =>
        {
            ShowNewTourPosOptions = false;
            OsrUI.ShowLocationSearch();
        }, () => IsNewOsrOrderEnabled);

        #endregion

        #region Tour actions

        public IMvxCommand PauseTourCommand => new MvxCommand(PauseTour);

        /// <summary>
        /// Leaves the tour open and returns to the tour list.
        /// </summary>
        public void PauseTour()
        {
            PendingTimedActions.CommitAll();
            _context.ViewManager.ShowTourList();
        }

        public IMvxCommand CloseTourCommand => new MvxCommand(() => Task.Run(CloseTour));

        /// <summary>
        /// Closes the tour when the rules allow it (open stops, tour-close check) and returns to the
        /// tour list.
        /// </summary>
        public void CloseTour()
        {
            PendingTimedActions.CommitAll();
            if (!CommonTourLogic.AllowClosingTour(Tour, _context))
            {
                return;
            }
            if (_context.TM.tmCloseActiveTour(Tour.Id, false))
            {
                _context.ViewManager.ShowTourList();
            }
        }

        public bool IsTourNavigateVisible => _context.DB.svz.GetBool(SvzValues.ShowTourNavigate);

        public IMvxCommand TourNavigateCommand => new MvxCommand(NavigateTourViaCyradex);

        /// <summary>
        /// Navigates to the first open stop (a customer's stop without coordinates: to its customer's address).
        /// </summary>
        public void NavigateTourViaCyradex()
        {
            var next = VisibleTourPositions.FirstOrDefault(IsStartable);
            if (next != null && !NavigationHelper.NavigateRoute(next) && !next.IsLoading)
            {
                NavigationHelper.NavigateToAddress(OrderActionTyp.customer, _context.DB.Customer.getKundenDetails(next.DataId, next.DataPos, null));
            }
        }

        public bool IsTourOptimizeVisible => _context.DB.svz.GetBool(SvzValues.AllowTourOptimize) && VisibleTourPositions.Count(HasCoordinates) > 2;

        public IMvxCommand TourOptimizeCommand => new MvxCommand(OptimizeTour);

        private static bool HasCoordinates(TourPosition tp) => IsStartable(tp) && (tp.Latitude != 0 || tp.Longitude != 0);

        private List<TourPosition> _optimizing;

        /// <summary>
        /// Hands the open stops with coordinates to the PPCC's tour optimisation, starting at the
        /// vehicle's position (or the first stop when it is unknown); the order it returns is
        /// saved when it arrives (<see cref="OnTourOptimized"/>).
        /// </summary>
        public void OptimizeTour()
        {
            var open = VisibleTourPositions.Where(HasCoordinates).ToList();
            if (open.Count < 2 || _optimizing != null)
            {
                return;
            }

            var stops = open.Select((tp, i) => new Stop { StopId = i.ToString(), Coordinates = new Coordinates { Latitude = tp.Latitude, Longitude = tp.Longitude } }).ToList();
            var gps = _context.DB.gpsDB.ActualGeoInfo;
            if (gps != null)
            {
                stops.Insert(0, new Stop { StopId = "vehicle", Coordinates = new Coordinates { Latitude = (double)gps.Latitude, Longitude = (double)gps.Longitude } });
            }

            _optimizing = open;
            _context.DB.PPCCManage.GetEventHandle<EventTourOptimized>().Received += OnTourOptimized;
            _context.DB.PPCCManage.OptimizeTour(new Trip { TripId = Tour.Id.ToString(), StartTime = DateTime.Now, Stops = stops });
        }

        /// <summary>
        /// The optimised stops take the places in the tour build (tTourAufbauPart.sortierung)
        /// the stops had among themselves; other stops keep theirs.
        /// </summary>
        private void OnTourOptimized(object sender, PpccEventArgs<EventTourOptimized> e)
        {
            _context.DB.PPCCManage.GetEventHandle<EventTourOptimized>().Received -= OnTourOptimized;
            var open = _optimizing;
            _optimizing = null;
            if (!e.PpccEvent.Success || e.PpccEvent.Trip?.Stops == null)
            {
                Log.Error("Tour optimisation failed: " + e.PpccEvent.Error);
                return;
            }

            var ordered = e.PpccEvent.Trip.Stops.Where(s => s.StopId != "vehicle").Select(s => open[int.Parse(s.StopId)]).ToList();
            var places = open.Select(tp => tp.AufbauPartSort).OrderBy(sort => sort).ToList();
            var db = new TourStateDb(_context);
            for (int i = 0; i < ordered.Count; i++)
            {
                db.SetPartSort(Tour.Id, ordered[i].AufbauId, ordered[i].AufbauPartPos, places[i]);
            }
            TourPositionsLoader.ClearLastLoadedTourPositions(_context);
            UI.RunOnUiThread(LoadTourPositions);
        }

        public void AddTrailer()
        {
            // The trailer selection waits on a dialog, so it runs off the UI thread the menu calls from.
            Task.Run(() => new TrailerSelectionHelper(_context, IsTrailerSwapVisible).AddTrailer());
        }

        public bool IsScanIconVisible => _context.DB.svz.IsBarcodeScanningAvailable;

        /// <summary>
        /// A scanned customer barcode opens that customer's open stop.
        /// </summary>
        public IMvxCommand ScanBarcodeCommand => new MvxCommand(async () =>
        {
            var code = await UI.Resolve<ViewContracts.Utils.IBarcodeScanner>().ScanCode();
            if (string.IsNullOrEmpty(code) || !_context.DB.Customer.SearchKundeBarcode(code, out int customerId, out int customerPos))
            {
                return;
            }
            var tp = VisibleTourPositions.FirstOrDefault(p => IsStartable(p) && p.DataId == customerId && p.DataPos == customerPos);
            if (tp != null)
            {
                StartTourPosition(tp);
            }
        });

        public bool IsAssessmentVisible => ActionBarHelper.IsAssessmentVisible();

        public string AssessmentButtonText => ActionBarHelper.GetAssessmentButtonText(TextMsgNg.Menu_assessment);

        public IMvxCommand AssessmentCommand => new MvxCommand(UI.ShowWaitingDialogAndGeneralAssessment);

        #endregion

        #region Print, trailer swap, app states

        public IMvxCommand PrintCommand => new MvxCommand(() => UI.ShowTourPrintDialog(true));

        public IMvxCommand QuickPrintCommand => new MvxCommand(UI.ShowTourQuickPrintDialog);

        public bool IsPrintVisible => ActionBarHelper.IsTourPrintVisible();

        public bool IsQuickPrintVisible => false;

        public bool IsTrailerSwapVisible => ActionBarHelper.IsTrailerSwapVisible(AllowTrailerSwap.OnTourScreen);

        public ViewableAppStates AppStates { get; }

        public IMvxCommand ShowMessagesCommand => new MvxCommand(UI.ShowViewModel<IMessageListViewModel>);

        public string EcoScore { get; set; }

        #endregion

        #region Play button

        public bool IsPlayButtonEnabled => VisibleTourPositions.Any(IsStartable);

        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() =>
        {
            var first = VisibleTourPositions.FirstOrDefault(IsStartable);
            if (first != null)
            {
                StartTourPosition(first);
            }
        }, ViewIsNotClosing);

        #endregion

        #region Child view model

        public IViewModelWithChild Parent { get; set; }

        public void ViewResumed()
        {
            _context.ViewParameters[ViewParameter.IsTrailerSwap] = IsTrailerSwapVisible;
            // Back on the stops no OSR site is on (a stop's search is no OSR search); tapping the site sets it again.
            _context.ViewParameters.Remove(ViewParameter.OsrTourPosition);
            // Stops may have been finished or skipped on the order screens.
            LoadTourPositions();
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

        /// <summary>
        /// Back pauses the tour and returns to the tour list.
        /// </summary>
        public bool HandleBackButton()
        {
            if (UI.IsAboutToTransitionToAnotherView)
            {
                return true;
            }
            PauseTour();
            return true;
        }

        #endregion
    }
}
