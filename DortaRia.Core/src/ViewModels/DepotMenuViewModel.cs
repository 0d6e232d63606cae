/*
 * Prepares the depot main menu. The constructor makes sure a tour is recorded: if none is, it
 * creates, saves and publishes an empty one; if one is recorded but no tour view parameter exists,
 * it builds that parameter from the database. It then resets the view stack, cleans up the stock
 * view, marks the tour active and enables automatic import. Two commands start a new loading or a
 * new order through CommonTourLogic. A third opens the print dialog without an active tour.
 * ViewResumed enables automatic import again each time the view returns.
 */
using System;

using MvvmCross.Commands;
using MvvmCross.ViewModels;

using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Tour;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

using DataTour = DortaRia.Core.ViewContracts.Data.Tour;
using DataTourVisualState = DortaRia.Core.ViewContracts.Data.TourVisualState;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Main menü für die Arbeit am Depot
    /// </summary>
    public class DepotMenuViewModel : DortaRiaBaseViewModel, IDepotMenuViewModel
    {
        #region properties

        /// <summary>
        /// Assigned only when the work context is initialized; otherwise the constructor stops
        /// early and this stays null, so the commands and ViewResumed depend on initialization
        /// having succeeded.
        /// </summary>
        private readonly IWorkContext _context;

        /// <summary>
        /// Command for <see cref="CreateNewLoading"/>.
        /// </summary>
        public IMvxCommand CreateNewLoadingCommand
        {
            // Each read builds a new command that shows a wait dialog while the loading is
            // started.
            get => new MvxCommandWithWaitDialog(CreateNewLoading);
        }

        /// <summary>
        /// Command for <see cref="CreateNewOrder"/>.
        /// </summary>
        public IMvxCommand CreateNewOrderCommand
        {
            get => new MvxCommandWithWaitDialog(CreateNewOrder);
        }

        /// <summary>
        /// Command for <see cref="ShowPrintDialog"/>.
        /// </summary>
        public IMvxCommand ShowPrintDialogCommand
        {
            // A plain command with no wait dialog, because the print dialog is shown non-blocking.
            get => new MvxCommand(ShowPrintDialog);
        }

        /// <summary>
        /// Gibt an, ob die Buttons für neue Beladung bzw Bestellung (ohne Beladungsvorgabe) aktiviert sind.
        /// </summary>
        public bool LoadingEnabled { get; set; }

        public IViewModelWithChild Parent { get; set; }

        #endregion properties

        #region Init

        public DepotMenuViewModel()
        {
            // Without an initialized context nothing else is set up, and LoadingEnabled keeps its
            // default of false.
            if (!UI.IsWorkContextInitialized(out _context)) return;
            // Loading and ordering stay disabled whenever the depot version options carry the
            // InventoryManagementDisabled flag.
            LoadingEnabled = !_context.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled);

            // ist keine gültige Tour im activeData ?
            ActiveDataInfo activeData = FvRegistry.Resolve<ActiveDataInfo>();
            // A TourID of 0 means that no tour is recorded in the active data.
            if (activeData.TourID == 0)
            {
                NewTourDb newTourDb = new NewTourDb();

                // in der DB eine neue Tour anlegen und deren ID ermitteln
                int tourID = newTourDb.GetNextNewTourID();
                // The new ID is saved together with the current GPS session ID before it is
                // published to the view parameters and the active data.
                newTourDb.SaveNewTour(tourID, _context.DB.gpsDB.SessID);

                DataTour leereTour =
                    new DataTour
                    {
                        Id = tourID,
                        TourDate = DateTime.Now.Date,
                        StateInternal = TourState.Open,
                        State = DataTourVisualState.Open
                    };
                // Publishes the empty tour, dated today and open, so that later views can read it
                // from the view parameters.
                _context.ViewParameters[ViewParameter.Tour] = leereTour;
                activeData.TourID = leereTour.Id;
                // Resets the tour structure position fields so that no position from an earlier
                // tour carries over to the new one.
                activeData.TourAufbauID = 0;
                activeData.TourAufbauPartPos = 0;
            }
            else
            {
                // Es gibt wohl eine Tour im activeData. Existiert eine passende DataTour?
                DataTour existingTour = null;
                // An existing tour parameter is kept as it is; one is built from the database
                // record for activeData.TourID only when it is missing.
                if (!_context.TryGetViewParameter(ViewParameter.Tour, ref existingTour))
                {
                    // sonst, eine DataTour erstellen:
                    TourData dataTour = _context.DB.Tour.getTourData(activeData.TourID);
                    _context.ViewParameters[ViewParameter.Tour] =
                        new DataTour
                        {
                            Id = dataTour.TourID,
                            Number = dataTour.TourNr,
                            TourDate = dataTour.TourDate,
                            TourInfo = dataTour.TourInfo
                        };
                }
            }

            // Clears the view history so the depot menu becomes the starting point.
            _context.ViewManager.Reset(); // wird die app vielleicht (mal wieder) nicht mit UserMenu gestartet? 
            FvRegistry.Resolve<LagerstandsView>().Cleanup();

            // Marks the tour held by the tour manager as active in the database.
            _context.DB.activeData.TourActive(_context.TM.TourID);
            // The arguments name the calling method and its source file.
            _context.DB.LiveDataSender.AutoImportEnabled(".ctor", "C:\\Jenkins\\wkspc\\TPMOB\\app\\DortaRia.Core\\ViewModels\\DepotMenuViewModel.cs");
        }

        private void CreateNewLoading()
        {
            // Starts a new loading for this context and hands over the live data sender's
            // AutoImportDisabled.
            CommonTourLogic.StartBeladungNeu(_context, _context.DB.LiveDataSender.AutoImportDisabled);
        }

        private void CreateNewOrder()
        {
            CommonTourLogic.StartBestellungNeu(_context, _context.DB.LiveDataSender.AutoImportDisabled);
        }

        #endregion Init

        private void ShowPrintDialog()
        {
            ITourPrintDialog dlg = UI.Resolve<ITourPrintDialog>();
            // The dialog is told that there is no active tour to print from.
            dlg.ActiveTourExists = false;
            dlg.ShowDialogNonBlocking();
        }

        public void Close(bool showMainMenu)
        {
        }

        public bool HandleBackButton()
        {
            // Returning false means this view model does not take over the back button.
            return false;
        }

        public void ClearEvents()
        {
        }

        public void ViewResumed()
        {
            // Enables automatic import again each time the view resumes, and passes ViewResumed as
            // the caller.
            _context.DB.LiveDataSender.AutoImportEnabled("ViewResumed", "C:\\Jenkins\\wkspc\\TPMOB\\app\\DortaRia.Core\\ViewModels\\DepotMenuViewModel.cs");
        }

        public void ViewPaused()
        {
        }
    }
}
