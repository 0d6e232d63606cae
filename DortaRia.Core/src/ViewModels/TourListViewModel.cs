/*
 * Backs the tour list screen. It loads every tour from the database, numbers the tours, shows a
 * filtered subset, and lets the driver start, close (with a timed undo) or create tours.
 * _allTourList holds all loaded tours under _tourListMutex. TourList is the subset rebuilt from it
 * by UpdateTourList. The constructor loads data and registers the live-data services; StartTour
 * runs its pre-start checks, opens the tour view, unregisters those services and disposes this
 * view model. ViewResumed schedules an automatic send after 30 seconds, and ViewPaused cancels it.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using static DortaRia.Core.FVDB.DBStructure.DBManageTable;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.Forms.MessageNotify;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.TemperatureCompensation;
using DortaRia.Core.Tour;
using DortaRia.Core.ToolBar;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.Helper;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewModels
{
	using Tour = DortaRia.Core.ViewContracts.Data.Tour;

	public class TourListViewModel : DortaRiaBaseViewModel, ITourListViewModel, DortaRia.Core.DispoInfo.ITourInfoStart
	{
		private IWorkContext _context;

		#region Data

		/// <summary>
		/// Lock for every read and write of _allTourList. It is also handed to
		/// TourExecutionOrderHelper so that helper's updates use the same lock.
		/// </summary>
		private object _tourListMutex;
		/// <summary>
		/// Holds every loaded tour, closed ones included. It is the list object taken from the TM
		/// GUI refresh info, so clearing and refilling it here changes that shared list too.
		/// </summary>
		private List<Tour> _allTourList;

		private ObservableCollection<Tour> _tourList;
		/// <summary>
		/// Filtered subset bound to the screen, refilled by UpdateTourList. The constructor creates
		/// it as a UiSafeObservableCollection.
		/// </summary>
		public ObservableCollection<Tour> TourList
		{
			get { return _tourList; }
			set
			{
				_tourList = value;
				RaisePropertyChanged(() => TourList);
			}
		}

		private bool _closedToursVisible;

		public ToolBar.DriverTimeLogToolbarVisibility DriverTimeLog { get; set; }
		public string DriverName { get; set; }
		public string DriverNumber { get; set; }
		public string VehicleNumber { get; set; }
		public string VehicleLicensePlate { get; set; }
		public DateTime CurrentDate { get; set; }
		public DateTime LoginTime { get; set; }
		public string EcoScore { get; set; }

		/// <summary>
		/// Cancels the delayed auto-send started in ViewResumed. Null means no delay is pending, so
		/// the next resume starts a new one.
		/// </summary>
		private CancellationTokenSource activateAutoSendCanceller;
		private bool _isNewTourEnabled;
		private bool _isPastDateMessageEnabled;

		public bool IsPastDateMessageEnabled
		{
			get { return _isPastDateMessageEnabled; }
			set
			{
				_isPastDateMessageEnabled = value;
				RaisePropertyChanged(() => IsPastDateMessageEnabled);
			}
		}

		public ViewableAppStates AppStates { get; private set; }

		#endregion Data

		#region Operations

		public MvxCommand ShowClosedToursCommand { get; }

		public MvxCommand HideClosedToursCommand { get; }

		/// <summary>
		/// True when at least one shown tour is not closed and may be started. The play command
		/// starts the first tour in TourList that passes this same test.
		/// </summary>
		public bool IsPlayButtonEnabled
		{
			get { return TourList.Any(it => it.State != TourVisualState.Closed && it.IsStartEnabled); }
		}

		public IMvxCommand PlayButtonClickedCommand
		{
			get
			{
				return new MvxCommandWithWaitDialog(() => StartTour(TourList.First(it => it.State != TourVisualState.Closed && it.IsStartEnabled)));
			}
		}

		public IMvxCommand ShowMessagesCommand
		{
			get
			{
				return new MvxCommand(UI.ShowViewModel<IMessageListViewModel>);
			}
		}

		public IMvxCommand CreateNewTourCommand
		{
			get
			{
				return new MvxCommand(CreateNewTour);
			}
		}

		public IMvxCommand<Tour> CloseTourCommand
		{
			get
			{
				return new MvxCommand<Tour>(CloseTour);
			}
		}

		/// <summary>
		/// The setter also refilters TourList, so Show/HideClosedToursCommand takes effect at once.
		/// </summary>
		public bool ClosedToursVisible
		{
			get { return _closedToursVisible; }
			set
			{
				_closedToursVisible = value;
				RaisePropertyChanged(() => ClosedToursVisible);

				UpdateTourList();
			}
		}

		/// <summary>
		/// Needs the flag set by SetIsNewTourEnabled and either AddNewToursAllowed or ViaUnlockCode
		/// mode. Under ViaUnlockCode the button is enabled even though AddNewToursAllowed returns
		/// false, and the unlock dialog in AllowNewTour decides later.
		/// </summary>
		public bool IsNewTourEnabled
		{
			get
			{
				var allowNewTours = _context.DB.svz.AllowUnplannedTours;
				return (AddNewToursAllowed() || allowNewTours == AllowUnplannedMode.ViaUnlockCode)
					   && this._isNewTourEnabled;
			}
			set
			{
				this._isNewTourEnabled = value;
				RaisePropertyChanged(() => IsNewTourEnabled);
			}
		}
		public bool IsPrintVisible => ActionBarHelper.IsTourPrintVisible();

		public bool IsQuickPrintVisible => false;

		public IMvxCommand PrintCommand =>
			new MvxCommand(() =>
			{
				UI.ShowTourPrintDialog(false);
			});

		public IMvxCommand QuickPrintCommand => null;

		#endregion Operations

		/// <summary>
		/// Always gives true. OnlyWhenNoOtherUnplannedExists gives true only if no tour with an Id
		/// below zero is still open or waiting to close; a null TourList also yields true through
		/// the null-conditional. Every other mode gives false.
		/// </summary>
		private bool AddNewToursAllowed()
		{
			var allowNewTours = _context.DB.svz.AllowUnplannedTours;
			if (allowNewTours == AllowUnplannedMode.Always)
			{
				return true;
			}
			if (allowNewTours == AllowUnplannedMode.OnlyWhenNoOtherUnplannedExists)
			{
				return this.TourList?.FirstOrDefault(t => t.Id < 0 && (!t.IsClosed || t.ClosePending)) == null;
			}
			return false;
		}

		private readonly AutoMessagePresenter _messagePresenter = new AutoMessagePresenter();

		/// <summary>
		/// If the work context is not initialized, the constructor returns early and leaves the
		/// list fields unset. Otherwise it loads tours and sidebar data before registering with the
		/// live-data sender.
		/// </summary>
		public TourListViewModel()
		{
			_tourListMutex = new object();

			if (!UI.IsWorkContextInitialized(out _context))
			{
				return;
			}

			AppStates = UI.Resolve<ViewableAppStates>();

			_context.ViewManager.Reset();

			_allTourList = _context.TM.GUI.RefeshInfo.TourList;
			TourList = new UiSafeObservableCollection<Tour>();

			LoadTourData(refresh: false);
			LoadSidebarData();
			var activeData = FvRegistry.Resolve<ActiveDataInfo>();
			IsPastDateMessageEnabled = false;

			// Working date and now are compared by date only: a working date of the previous day
			// at 23:00 against now at 01:00 still counts as past and shows the message.
			this.CompareDates(activeData.WorkingDate.Date, DateTime.Now);

			_context.DB.LiveDataSender.RefeshNewTourBreak(RefreshNewTourBreak);
			_context.DB.LiveDataSender.SetNewTourRefresh(this);
			_context.DB.activeData.TourListActive();
			_context.DB.LiveDataSender.AutoImportEnabled();

			_context.DB.LiveDataSender.CheckExternalTransferEnabled();

			// The auto refresh/import and the compartment transfer check run in the background, so
			// the constructor does not wait for them.
			Task.Run(() =>
			{
				_context.DB.LiveDataSender.AutoRefreshAndImport();
				Compartments.CompartmentDb.CheckLadungExternalTransferAsync();
			});

			_context.StartCompartmentTimer(false);

			// StartTour sets this parameter; removing it here leaves no selected tour while the
			// list is shown.
			_context.ViewParameters.Remove(ViewParameter.Tour);

			//
			// open/close commands
			//
			ShowClosedToursCommand = new MvxCommand(() => ClosedToursVisible = true);
			HideClosedToursCommand = new MvxCommand(() => ClosedToursVisible = false);

			DriverTimeLog = new DriverTimeLogToolbarVisibility();
			ActionBarDriverTimeLogHelper.HideSubMenu(_context, DriverTimeLog);

			if (_context.Osr != null)
			{
				_context.ClearOsrParametersAndReenableRegisters();
			}
		}

		public void AddTrailer()
		{
			// The trailer selection waits on a dialog, so it runs off the UI thread the menu calls from.
			Task.Run(() => new TrailerSelectionHelper(_context, IsTrailerSwapVisible).AddTrailer());
		}

		private void CompareDates(DateTime workingDate, DateTime currentDate)
		{
			IsPastDateMessageEnabled = workingDate.Date < currentDate.Date;
		}

		/// <summary>
		/// Runs from the continuation scheduled in ViewResumed. It re-registers this view model for
		/// new-tour refresh and triggers a manual send.
		/// </summary>
		private void ActivateAutoSend()
		{
			_context.DB.LiveDataSender.AutoImportEnabled();
			_context.DB.LiveDataSender.SetNewTourRefresh(this);
			_context.DB.LiveDataSender.SendDataManuell();
		}
		/// <summary>
		/// Undoes the registrations made in the constructor and in ActivateAutoSend. StartTour
		/// calls it when leaving the list.
		/// </summary>
		private void DeactivateLiveDataServices()
		{
			activateAutoSendCanceller?.Cancel();
			_context.DB.LiveDataSender.AutoImportDisabled();
			_context.DB.LiveDataSender.RemoveTourBreak(RefreshNewTourBreak);
			_context.DB.LiveDataSender.SetNewTourRefresh(null);
			_context.DB.LiveDataSender.CheckExternalTransferDisabled();
		}
		/// <summary>
		/// Registered with RefeshNewTourBreak and removed by RemoveTourBreak; it returns false on
		/// every call.
		/// </summary>
		private bool RefreshNewTourBreak() => false;

		/// <summary>
		/// Fills the vehicle, driver, working date and login fields shown beside the list from the
		/// active data and the database.
		/// </summary>
		private void LoadSidebarData()
		{
			var act = FvRegistry.Resolve<ActiveDataInfo>();

			string nummer,
			license;

			_context.DB.Vehicle.GetActiveKfzData(out nummer, out license);
			VehicleNumber = nummer;
			VehicleLicensePlate = license;

			string fahrerNummer,
			fahrerName;

			_context.DB.Driver.getFahrerData(act.FahrerID, out fahrerNummer, out fahrerName);
			DriverNumber = fahrerNummer;
			DriverName = fahrerName;

			var activeDataInfo = FvRegistry.Resolve<ActiveDataInfo>();
			CurrentDate = activeDataInfo.WorkingDate;
			LoginTime = _context.LoginDateTime;
		}

		/// <summary>
		/// With refresh the cached tour positions are cleared first; the constructor passes false.
		/// The steps run in order. Rows are loaded first, then paused and close-pending states are
		/// laid over them. Index numbers and start permissions are then computed from those final
		/// states, and only then is the visible list built.
		/// </summary>
		private void LoadTourData(bool refresh = true)
		{
			if (refresh)
			{
				TourPositionsLoader.ClearLastLoadedTourPositions(_context);
			}

			lock (_tourListMutex)
			{
				_allTourList.Clear();
			}

			var conn = FvRegistry.Resolve<DB.IDBManager>().GetDBConnection();
			LoadTourRows(conn);
			LoadPausedStates(conn);
			LoadClosePendingStates();

			AssignTourIndexNumbers();
			AssignTourIsStartEnabled();
			SetIsNewTourEnabled();
			UpdateTourList();
		}

		private void LoadTourRows(IDbConnection conn)
		{
			// Each tour gets StartTour as its start action and a handler that refilters the list
			// on the UI thread whenever its State changes.
			var loaded = DBLoader.LoadTours(conn, StartTour, (sender, args) =>
			{
				if (args.PropertyName == nameof(Tour.State))
				{
					UI.RunOnUiThread(UpdateTourList);
				}
			});
			lock (_tourListMutex)
			{
				_allTourList.AddRange(loaded);
			}
		}

		/// <summary>
		/// Example with list [A closed yesterday, B open, C closed two days ago, D closed today].
		/// The reverse pass gives C -1 and A -2, while D stays 0 because it is not older than
		/// today. The forward pass gives B 1 and D 2.
		/// </summary>
		private void AssignTourIndexNumbers()
		{
			var today = DateTime.Now.Date;
			lock (_tourListMutex)
			{
				// assign index numbers:
				// 1) closed, older than today: -1 to -n
				foreach (var e in this._allTourList)
				{
					// Resetting first lets a tour that left the past-closed group receive a
					// positive number in the second pass.
					e.Index = 0;
				}
				var markedCount = -1;
				foreach (var t in _allTourList.AsEnumerable().Reverse())
				{
					if (t.TourDate < today && t.State == TourVisualState.Closed && !t.ClosePending)
					{
						t.Index = markedCount;
						markedCount -= 1;
					}
				}
				// 2) not closed or planned for today or in the future: 1 to n
				var current = 1;
				foreach (var tour in _allTourList)
				{
					// note: an imported tour with planned date in the past set to today
					if (tour.Index == 0)
					{
						tour.Index = current;
						current += 1;
					}
				}
			}
		}

		private void AssignTourIsStartEnabled()
		{
			TourExecutionOrderHelper.AssignTourIsStartEnabled(_context.DB.svz.TourExecutionOrder, _allTourList, _tourListMutex);
			RaisePropertyChanged(() => IsPlayButtonEnabled);
		}

		private void SetIsNewTourEnabled()
		{
			IsNewTourEnabled = TourExecutionOrderHelper.SetIsNewTourEnabled(_context.DB.svz.TourExecutionOrder, _allTourList, _tourListMutex);
		}

		/// <summary>
		/// Reads the distinct tour ids that have a part in state TeilweiseAbgearbeitet. Matching
		/// tours still NotStarted become Paused; other states and ids not in the list are left
		/// alone. The lock is taken once per row.
		/// </summary>
		private void LoadPausedStates(IDbConnection conn)
		{
			using (SQLSelect sqlSelect = SQLCommandBuilderHelper.GetSelect(conn))
			{
				sqlSelect.SELECT(new tTourAufbauPart[] { tTourAufbauPart.tourID });
				sqlSelect.WHERE().Test(tTourAufbauPart.state, Op.Equal, (byte)Common.DB.Enums.TourAufbauState.TeilweiseAbgearbeitet);
				sqlSelect.Distinct = true;

				using (SQLReader reader = sqlSelect.Do())
				{
					while (reader.Read())
					{
						var tourId = reader.GetInt32(tTourAufbauPart.tourID);
						lock (_tourListMutex)
						{
							Tour t = _allTourList.FirstOrDefault(t => t.Id == tourId);
							if (t != null && t.State == TourVisualState.NotStarted)
							{
								t.State = TourVisualState.Paused;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each waiting close is keyed by the tour id as a string. Matching tours get ClosePending
		/// and the undo action back, so after a reload the row still offers Undo.
		/// </summary>
		private void LoadClosePendingStates()
		{
			foreach (var id in PendingTimedActions.Ids)
			{
				lock (_tourListMutex)
				{
					Tour t = _allTourList.FirstOrDefault(t => "" + t.Id == id);
					if (t != null)
					{
						t.ClosePending = true;
						t.UndoCloseAction = UndoCloseTour;
					}
				}
			}
		}

		/// <summary>
		/// Keeps every tour unless it is closed and not waiting to close; with ClosedToursVisible
		/// all tours are kept. The play and new-tour states are raised after the refill, since both
		/// depend on the shown tours.
		/// </summary>
		private void UpdateTourList()
		{
			TourList.Clear();

			lock (_tourListMutex)
			{
				foreach (var tour in _allTourList.Where(t => ClosedToursVisible || t.State != TourVisualState.Closed || t.ClosePending))
				{
					TourList.Add(tour);
				}
				RaisePropertyChanged(() => IsPlayButtonEnabled);
				RaisePropertyChanged(() => this.IsNewTourEnabled);
			}
		}

		/// <summary>
		/// Each gate below can stop the start. A refusal in the fill-level query or a cancelled
		/// stock reconciliation returns to the list and restarts the message presenter. Waiting
		/// closes are committed first, so they finish before the new tour opens.
		/// </summary>
		private void StartTour(Tour tour)
		{
			// _messagePresenter.Dispose() is not allowed to be called in this thread
			// because it ultimately calls InvokeOnMainThread, and _messagePresenter
			// was initialized in the main thread.
			_messagePresenter.Stop();
			PendingTimedActions.CommitAll();

			// Only NotStarted tours ask the driver for fill levels; paused tours skip this.
			bool queryFillLevelsFromDriver =
				tour.State == TourVisualState.NotStarted;
			if (queryFillLevelsFromDriver &&
				!TemperatureCompensation.TemperatureCompensation.QueryCurrentFillLevelsFromDriver(
					DortaRia.Common.DB.Enums.LadungTyp.TOUR, tour.Id, 0, 0))
			{
				_messagePresenter.Start();
				return;
			}

			// Planned trailers are checked only for tours with an Id above zero.
			if (tour.Id > 0)
			{
				new TrailerSelectionHelper(_context).CheckAndProcessPlannedTrailers(tour.Id);
			}

			// The inspection is shown only before the first tour opened in this session; the flag
			// set right after makes later starts skip it.
			if (!_context.TourOpenedInThisSession &&
					_context.DB.svz.ShowVehicleInspectionSafetyCheck.HasFlag(ShowVehicleInspectionType.AtStartOfFirstTripInSession))
			{
				UI.ShowVehicleInspectionSafetyCheck(null, _context.DB.Vehicle.GetVehicleAndTrailerIds());
			}
			_context.TourOpenedInThisSession = true;
			_context.Osr?.RegisterInventoryConfigManager.AllRegisterInventoryConfigs.Clear();

			_context.ViewParameters.Remove(ViewParameter.SelectedCompartment);
			// Tour parameter and active data are set before the stock reconciliation, which is why
			// a cancel there resets both.
			_context.ViewParameters[ViewParameter.Tour] = tour;
			var activeData = FvRegistry.Resolve<ActiveDataInfo>();
			activeData.TourID = tour.Id;
			activeData.TourAufbauID = 0;
			activeData.TourAufbauPartPos = 0;

			if (_context.DB.svz.ShowStockReconciliation.HasFlag(StockReconciliationMode.StartOfTrip)
					&& !_context.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled))
			{
				_context.ViewManager.Reset();
				if (!UI.ShowViewAndWaitForOkOrCancel((done, cancel) => UI.ShowStockReconciliation(done, cancel, StockReconciliationMode.StartOfTrip)))
				{
					_context.ViewParameters.Remove(ViewParameter.Tour);
					activeData.TourID = 0;
					_context.ViewManager.Reset();
					_messagePresenter.Start();
					return;
				}
			}

			// Drops the StartTour callback given by LoadTourRows before the tour view opens.
			tour.StartTourAction = null;
			UI.ShowTour(_context);
			this.DeactivateLiveDataServices();
			_context.ViewManager.Reset();

			// The start print runs only when tmTourGestartet returns false.
			if (!_context.TM.Struktur.tmTourGestartet())
			{
				_context.TM.PrintTour(_context.DB.svz.PrintOnTourStart, MessageID.PrintTourStart);
			}

			// Ends this view model once the tour view is shown; the call is marshalled to the UI
			// thread.
			UI.RunOnUiThread(this.Dispose);
		}

		/// <summary>
		/// Runs when the timed action fires, or directly in the background. On success it renumbers
		/// the tours and recomputes start permissions.
		/// </summary>
		private void CommitCloseTour(Tour tour)
		{
			if (CommonTourLogic.CommitCloseTour(tour))
			{
				AssignTourIndexNumbers();
				AssignTourIsStartEnabled();
				SetIsNewTourEnabled();
			}
			else
			{
				// A close refused (its trip summary left) keeps the tour open, as an undo does.
				UndoCloseTour(tour);
			}
		}

		/// <summary>
		/// Tours that need additional actions are committed at once in the background with no undo.
		/// All others go through a timed pending action that can be undone. Both paths recompute
		/// start permissions immediately, so a waiting close already counts.
		/// </summary>
		public void CloseTour(Tour tour)
		{
			if (!CommonTourLogic.AllowClosingTour(tour, _context))
			{
				return;
			}

			if (CommonTourLogic.AdditionalActionsRequiredToCloseTour(tour))
			{
				Task.Run(() => CommitCloseTour(tour));
			}
			else
			{
				// The key is the id as a string; LoadClosePendingStates matches on the same form
				// to restore ClosePending after a reload. The row shows Undo (ClosePending) only once
				// the close waits and the undo action is set, so an Undo tapped at once takes it back.
				PendingTimedActions.Do("" + tour.Id, () => CommitCloseTour(tour));
				tour.UndoCloseAction = UndoCloseTour;
				tour.ClosePending = true;
			}

			AssignTourIsStartEnabled();
			SetIsNewTourEnabled();
		}

		/// <summary>
		/// Cancels the pending action under the same id key and recomputes permissions.
		/// CommitCloseTour also calls it when a close is refused.
		/// </summary>
		public void UndoCloseTour(Tour tour)
		{
			tour.ClosePending = false;
			tour.UndoCloseAction = null;
			PendingTimedActions.Undo("" + tour.Id);

			AssignTourIsStartEnabled();
			SetIsNewTourEnabled();
		}

		public bool IsAssessmentVisible => ActionBarHelper.IsAssessmentVisible();

		public bool IsTrailerSwapVisible => ActionBarHelper.IsTrailerSwapVisible(AllowTrailerSwap.OnTourListScreen);

		public string AssessmentButtonText
			=> ActionBarHelper.GetAssessmentButtonText(TextMsgNg.Menu_assessment);

		public IMvxCommand AssessmentCommand
			=> new MvxCommand(UI.ShowWaitingDialogAndGeneralAssessment);

		/// <summary>
		/// Runs in the background because AllowNewTour can wait on the unlock dialog. The tour is
		/// saved only when allowed, and the list is then reloaded on the UI thread.
		/// </summary>
		private void CreateNewTour()
		{
			Task.Run(() =>
			{
				if (_context.DB.svz.TourExecutionOrder != TourExecutionOrder.Arbitrary)
				{
					/*
						* In FIFO or LIFO mode committing all pending actions have multiple purposes:
						*  1) closed tours are removed from the UI and the delete queue (preventing deleting the new tour, which has the same ID)
						*  2) tour orders are reevaluated (e.g. the first in the FIFO queue can change because of closing actions)
						* 3) safeguard against exceeding the limits of allowed open tours
						*/
					PendingTimedActions.CommitAll();
				}

				NewTourDb newTourDb = new NewTourDb();
				int num = newTourDb.GetNextNewTourID();
				if (this.AllowNewTour(num))
				{
					newTourDb.SaveNewTour(num, _context.DB.gpsDB.SessID);
					UI.RunOnUiThread(() => this.LoadTourData());
				}
			});
		}

		/// <summary>
		/// When SpecialCompanyConfig.Total is set, the unlock dialog is always shown even if the
		/// settings allow new tours. The result is the dialog's UnlockApproved.
		/// </summary>
		public bool AllowNewTour(int tourID)
		{
			if (!SpecialCompanyConfig.Total && this.AddNewToursAllowed())
			{
				return true;
			}
			var unlockDialog = UI.Resolve<IUnlockDialog>();
			unlockDialog.InitTour(tourID);
			unlockDialog.ShowDialog(TextMsgNg.UnlockDialogTitle_NewTour);
			return unlockDialog.UnlockApproved;
		}

		#region Lifecycle

		public override void Dispose()
		{
			_messagePresenter.Dispose();
			base.Dispose();
		}

		#endregion Lifecycle

		#region ITourListViewModel

		/// <summary>
		/// Reloads on the UI thread with refresh true, so cached tour positions are cleared before
		/// the tours are read again.
		/// </summary>
		public void NewDataRefresh()
		{
			UI.RunOnUiThread(() => this.LoadTourData(refresh: true));
		}

		#endregion ITourListViewModel

		#region IMainMenuChildViewModel

		public void Close(bool showMainMenu)
		{ }

		#endregion IMainMenuChildViewModel

		#region IChildViewModel

		public bool HandleBackButton()
		{
			// FvDisplayController sends a back command everytime we "open" a new view.
			// This has to be prevented, because the back command would navigate to the previous view,
			// instead of navigating to the main menu
			return false;
		}

		public void ClearEvents()
		{
		}

		public IViewModelWithChild Parent { get; set; }

		#endregion IChildViewModel

		#region IViewModelWithViewResume

		/// <summary>
		/// The 30-second delay starts only when none is pending, so repeated resumes do not stack
		/// sends. Pausing after, say, 10 seconds cancels the token, and the send never runs.
		/// </summary>
		public void ViewResumed()
		{
			_context.ViewParameters[ViewParameter.IsTrailerSwap] = IsTrailerSwapVisible;

			if (activateAutoSendCanceller == null)
			{
				this.activateAutoSendCanceller = new CancellationTokenSource();
				Task
					.Delay(30 * 1000, activateAutoSendCanceller.Token)
					.ContinueWith(_ => this.ActivateAutoSend(), activateAutoSendCanceller.Token);
			}
			_messagePresenter.Start();
			_context.TrailerState.ShowAttachedTrailerConflictsIfAny();
			_context.DB.LiveDataSender.CheckExternalTransferEnabled();
		}

		/// <summary>
		/// Cancels and releases the pending delay and nulls the field, so the next resume schedules
		/// a fresh one.
		/// </summary>
		public void ViewPaused()
		{
			activateAutoSendCanceller?.Cancel();
			activateAutoSendCanceller?.Dispose();
			activateAutoSendCanceller = null;
			_messagePresenter.Stop();
		}

		#endregion IViewModelWithViewResume
	}
}
