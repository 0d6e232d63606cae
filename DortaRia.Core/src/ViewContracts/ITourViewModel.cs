/*
 * Contract for the view model of one open tour. It builds on ITourInfoViewModel, so it also has
 * the tour, the visible positions and the click command, and adds the full TourPositions
 * collection. Flags control which kinds of new position may be added and whether closed positions,
 * totals, scanning, navigation and optimisation show. The commands for pausing, closing,
 * navigating, optimising and skipping positions sit beside plain methods with similar names.
 */
using DortaRia.Core.ViewContracts.Data;
using MvvmCross.Commands;
using DortaRia.Core.ViewModels;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewContracts
{
	public interface ITourViewModel : ITourInfoViewModel, IMainMenuChildViewModel, IChildViewModel, IPlayButtonLayout, IViewModelWithViewableAppStates, IViewModelWithPrint, IViewModelWithTrailerSwap
	{
		UiSafeObservableCollection<TourPosition> TourPositions { get; }



		/// <summary>
		/// Each of these flags allows one kind of new tour position.
		/// </summary>
		bool IsNewOrderEnabled { get; }
        bool IsNewLoadingEnabled { get; }
        bool IsNewItemsEnabled { get; }
        bool IsNewOsrOrderEnabled { get; }
        bool ShowTourInfoOnStart { get; }
        int NumberOfOrderPositions { get; }

		ProductLoadStatusViewModel ProductLoadStatus { get; }

        /// <summary>
        /// Settable, and also switched by ToggleShowNewTourPosOptionsCommand.
        /// </summary>
        bool ShowNewTourPosOptions { get; set; }

        /// <summary>
        /// index of first open tour position
        /// </summary>
        int FirstOpenTourPositionIndex { get; }

        IMvxCommand ToggleShowNewTourPosOptionsCommand { get;}

        IMvxCommand CreateNewOrderCommand { get; }
        IMvxCommand CreateNewLoadingCommand { get; }
        IMvxCommand CreateNewOsrOrderCommand { get;  }
        /// <summary>
        /// Command that switches the settable ClosedPositionsVisible flag.
        /// </summary>
        IMvxCommand ToggleClosedPositionsVisible { get; }
        bool ClosedPositionsVisible { get; set; }
        bool IsSkipBySwiping { get; }
		bool InventoryManagementDisabled { get; }
		/// <summary>
		/// The method and the command both take the position to skip.
		/// </summary>
		void JumpOverTourPosition(TourPosition tp);
        IMvxCommand<TourPosition> JumpOverTourPositionCommand { get; }


        void CloseTour();
        void PauseTour();
		void NavigateTourViaCyradex();

        void OptimizeTour();

        void AddTrailer();

        /// <summary>
        /// Both settable, so the total and its visibility can be pushed in from outside.
        /// </summary>
        double TotalQuantity { get; set; }

        bool TotalQuantityVisible { get; set; }
        bool IsScanIconVisible { get; }

        IMvxCommand ScanBarcodeCommand { get; }

		/// <summary>
		/// Navigation and optimisation each pair a visibility flag with a command.
		/// </summary>
		bool IsTourNavigateVisible { get; }

		IMvxCommand TourNavigateCommand { get; }

        bool IsTourOptimizeVisible { get; }
        IMvxCommand TourOptimizeCommand { get; }
        IMvxCommand PauseTourCommand { get; }
        IMvxCommand CloseTourCommand { get; }
        bool IsAssessmentVisible { get; }
        string AssessmentButtonText { get; }
        IMvxCommand AssessmentCommand { get; }
    }
}
