using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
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

        /// <summary>
        /// Makes the stop the current one and opens its order screen (the refuel list for OSR).
        /// </summary>
        public void StartTourPosition(TourPosition tp)
        {
            if (!IsStartable(tp))
            {
                return;
            }

            PendingTimedActions.CommitAll();
            _context.ViewParameters[ViewParameter.TourPosition] = tp;
            var activeData = FvRegistry.Resolve<ActiveDataInfo>();
            activeData.TourAufbauID = tp.AufbauId;
            activeData.TourAufbauPartPos = tp.AufbauPartPos;

            if (tp.IsOsr)
            {
                _context.ViewParameters[ViewParameter.OsrTourPosition] = tp;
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
        /// Navigates to the first open stop.
        /// </summary>
        public void NavigateTourViaCyradex()
        {
            var next = VisibleTourPositions.FirstOrDefault(IsStartable);
            if (next != null)
            {
                NavigationHelper.NavigateRoute(next);
            }
        }

        public bool IsTourOptimizeVisible => VisibleTourPositions.Count(HasCoordinates) > 2;

        public IMvxCommand TourOptimizeCommand => new MvxCommand(OptimizeTour);

        private static bool HasCoordinates(TourPosition tp) => IsStartable(tp) && (tp.Latitude != 0 || tp.Longitude != 0);

        /// <summary>
        /// Orders the open stops with coordinates by always driving to the nearest next one,
        /// starting at the vehicle's position (or the first stop when it is unknown). Other stops
        /// keep their places.
        /// </summary>
        public void OptimizeTour()
        {
            var open = VisibleTourPositions.Where(HasCoordinates).ToList();
            if (open.Count < 2)
            {
                return;
            }

            var gps = _context.DB.gpsDB.ActualGeoInfo;
            double lat = gps != null ? (double)gps.Latitude : open[0].Latitude;
            double lon = gps != null ? (double)gps.Longitude : open[0].Longitude;
            var ordered = new List<TourPosition>();
            var left = new List<TourPosition>(open);
            while (left.Count > 0)
            {
                var nearest = left.OrderBy(tp => DistanceKm(lat, lon, tp.Latitude, tp.Longitude)).First();
                ordered.Add(nearest);
                left.Remove(nearest);
                lat = nearest.Latitude;
                lon = nearest.Longitude;
            }

            var slots = VisibleTourPositions.Select((tp, i) => (tp, i)).Where(x => HasCoordinates(x.tp)).Select(x => x.i).ToList();
            for (int i = 0; i < slots.Count; i++)
            {
                VisibleTourPositions[slots[i]] = ordered[i];
            }
            RaisePropertyChanged(nameof(FirstOpenTourPositionIndex));
        }

        private static double DistanceKm(double lat1, double lon1, double lat2, double lon2)
        {
            const double earthRadiusKm = 6371;
            double dLat = (lat2 - lat1) * Math.PI / 180;
            double dLon = (lon2 - lon1) * Math.PI / 180;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                       + Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return earthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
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
