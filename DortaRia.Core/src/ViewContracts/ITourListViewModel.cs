/*
 * Tour list contract showing the driver's tours with driver, vehicle, date and login details. It
 * also provides commands to show or hide closed tours, create a tour, close one, and open an
 * assessment.
 */
using DortaRia.Core.ViewContracts.Data;
using System.Collections.ObjectModel;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ToolBar;
using System;

namespace DortaRia.Core.ViewContracts
{
    public interface ITourListViewModel : IViewModel, IMainMenuChildViewModel, IChildViewModel, IPlayButtonLayout, IViewModelWithViewableAppStates, IViewModelWithPrint, IViewModelWithTrailerSwap
    {
        /// <summary>
        /// These two are concrete MvxCommand, unlike the IMvxCommand members elsewhere.
        /// </summary>
        MvxCommand ShowClosedToursCommand{get;}
        MvxCommand HideClosedToursCommand { get; }

        ObservableCollection<Data.Tour> TourList { get; }
        bool IsPastDateMessageEnabled { get; set; }
        bool IsNewTourEnabled { get; set; }
        bool ClosedToursVisible { get; set; }

        void AddTrailer();

		string DriverName { get; }
        string DriverNumber { get; }
        string VehicleNumber { get; }
        string VehicleLicensePlate { get; }
        DateTime CurrentDate { get; }
        /// <summary>
        /// The time the user logged into the device
        /// </summary>
        DateTime LoginTime { get; }

        DriverTimeLogToolbarVisibility DriverTimeLog { get; }

        IMvxCommand CreateNewTourCommand { get; }
        /// <summary>
        /// The command takes the tour as its parameter; CloseTour and UndoCloseTour take it
        /// directly.
        /// </summary>
        IMvxCommand<Data.Tour> CloseTourCommand { get; }
		void CloseTour(Data.Tour tour);
        void UndoCloseTour(Data.Tour tour);

        bool IsAssessmentVisible { get; }
        string AssessmentButtonText { get; }
        IMvxCommand AssessmentCommand { get; }
    }
}
