/*
 * Drives the app's screen-to-screen decisions and checks where each one leads. The constructor
 * sets up a fresh IoC container and starts a PpccServiceCore in a temp folder. It then builds the
 * database at the path PPCCManager's settings give and seeds one device, vehicle, company and an
 * open tour 50. Only after that does it create and register the WorkContext. Each test sets the
 * session state, a stored setting or a view parameter, then asks which contract follows a given
 * screen. It checks both the returned type and the types the recording navigation service kept, in
 * order.
 */
using System.Data;
using System.Reflection;
using DortaRia.Common.DB.Enums;
using DortaRia.Core;
using DortaRia.Core.DB;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Utils.Images;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using DortaRia.Droid.Sqlite;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Shared;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xunit;

namespace DortaRia.Tests.CoreUi;

/// <summary>
/// The app's way from the login to the main menu and to the tour screens through DortaRia.Core.UI,
/// on a work context with the app's database. The navigation service only records the screens
/// (contracts) asked for.
/// </summary>
[Collection("PPCC")]
public sealed class CoreUiTests : IDisposable
{
    /// <summary>
    /// Used both for the tDevice row and for the tTour row's deviceID, so the tour belongs to the
    /// seeded device.
    /// </summary>
    private const int DeviceId = 7;
    /// <summary>
    /// A new temp folder for each test instance; the service's data, server and printer folders
    /// live under it, and Dispose deletes it recursively.
    /// </summary>
    private readonly string mFolder = Directory.CreateTempSubdirectory("coreui").FullName;
    private readonly PpccServiceCore mService;
    /// <summary>
    /// Registered as the navigation service in the constructor; tests compare its Shown list with
    /// the screens they expect, in call order.
    /// </summary>
    private readonly Navigation mNavigation = new();
    /// <summary>
    /// Built last in the constructor, after the database file, its tables and rows exist, and then
    /// registered as IWorkContext.
    /// </summary>
    private readonly WorkContext mContext;

    /// <summary>
    /// Drops every status text, so IStatusBarNotify can be resolved without any screen.
    /// </summary>
    private sealed class StatusBar : IStatusBarNotify
    {
        public void SetStatusText(string text)
        {
        }
    }

    /// <summary>
    /// Every Navigate overload funnels into the Type overload, so Shown gets one view model type
    /// per call whatever form the request takes. Parameters and bundles are ignored, and every call
    /// reports success. Close records nothing.
    /// </summary>
    private sealed class Navigation : IMvxNavigationService
    {
        public List<Type> Shown { get; } = new();

        public Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null)
        {
            // The add runs under a lock on the list itself, so calls arriving on several threads
            // can't interleave inside List.Add.
            lock (Shown)
                Shown.Add(viewModelType);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Only the request's view model type is kept.
        /// </summary>
        public Task<bool> Navigate(MvxViewModelRequest request, IMvxBundle presentationBundle = null) => Navigate(request.ViewModelType, presentationBundle);
        public Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null) => Navigate(viewModelType, presentationBundle);
        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null) => Navigate(typeof(TViewModel), presentationBundle);
        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel<TParameter> => Navigate(typeof(TViewModel), presentationBundle);
        /// <summary>
        /// An instance is recorded by its runtime type, which is its concrete class rather than a
        /// contract interface.
        /// </summary>
        public Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null) => Navigate(viewModel.GetType(), presentationBundle);
        public Task<bool> Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param, IMvxBundle presentationBundle = null) => Navigate(viewModel.GetType(), presentationBundle);
        public Task<bool> Close(IMvxViewModel viewModel) => Task.FromResult(true);
    }

    /// <summary>An object of the contract T that answers only UseConfirmation (as configured); the rest is empty.</summary>
    public class Screen : DispatchProxy
    {
        /// <summary>
        /// The value the proxy answers for every get_UseConfirmation call; Of sets it before
        /// handing the object out.
        /// </summary>
        public bool UseConfirmation { get; set; }

        /// <summary>
        /// Create&lt;T, Screen&gt; builds a runtime class that implements T and derives from
        /// Screen, which is why the result can be cast back to Screen to set the flag. Example:
        /// Of&lt;IInventoryViewModel&gt;(true) gives an IInventoryViewModel whose UseConfirmation
        /// reads true.
        /// </summary>
        public static T Of<T>(bool useConfirmation = false) where T : class
        {
            var screen = Create<T, Screen>();
            ((Screen)(object)screen).UseConfirmation = useConfirmation;
            return screen;
        }

        /// <summary>
        /// Every member call on the proxy lands here. Property getters arrive as methods named
        /// get_X, so matching the name answers UseConfirmation. Any other call gets a default: a
        /// zeroed value for value types and null for reference types and void. Example: a bool
        /// getter returns false, an int getter 0 and a string getter null.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.Name == "get_UseConfirmation")
                return UseConfirmation;
            // System.Void counts as a value type, so it is excluded before
            // Activator.CreateInstance, which can't create an instance of it.
            return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void)
                ? Activator.CreateInstance(targetMethod.ReturnType)
                : null;
        }
    }

    public CoreUiTests()
    {
        // A new container is set on the static provider for each test instance, so registrations
        // from an earlier test don't carry over.
        Mvx.IoCProvider = new MvxIoCContainer();
        // The SQLite implementations are registered before DbMaintenance and DbConnectionFactory
        // are used further down.
        UI.Register<IDbConnectionFactory, SqliteConnectionFactory>();
        UI.Register<IDbParameterFactory>(new SqliteParameterFactory());
        UI.Register<IDbMaintenance, SqliteMaintenance>();
        UI.Register<IStatusBarNotify>(new StatusBar());
        UI.Register<IMvxNavigationService>(mNavigation);
        // The thumbnail contract gets a Screen proxy, so each of its members returns its default
        // value.
        UI.Register(Screen.Of<IImageThumbnailCreator>());

        // The service is started before PPCCManager's settings are read for the database path.
        // Dispose stops it only after the context's own PPCCManage.
        mService = new PpccServiceCore(Path.Combine(mFolder, "data"), Path.Combine(mFolder, "server"), Path.Combine(mFolder, "printer"));
        mService.Start();
        // Settings! asserts the settings are present; the folder of the database path is created
        // first, since it may not exist in a new temp folder.
        var dbPath = new PPCCManager().Settings!.DBPath;
        Directory.CreateDirectory(Path.GetDirectoryName(dbPath)!);
        // Creates the file, adds the app's tables, then inserts the rows on that one connection.
        // The connection is disposed before the WorkContext is built.
        DbMaintenance.CreateDatabase(dbPath, null);
        using (var conn = DbConnectionFactory.Create(dbPath, null))
        {
            DBManager.CreateMissingTables(conn);
            // The kfzID 3 and firmenID 1 here match the tKFZ and tFirma rows below, and the tour
            // names the same device and company; keep these ids in step when changing a row.
            Insert(conn, DBTables.tDevice, (tDevice.id, DeviceId), (tDevice.gebietID, 1), (tDevice.firmenID, 1), (tDevice.kfzID, 3),
                (tDevice.verkStart, 100), (tDevice.sessStart, 5));
            Insert(conn, DBTables.tKFZ, (tKFZ.id, 3), (tKFZ.kennz, "W-123"), (tKFZ.kfzNr, "T3"));
            Insert(conn, DBTables.tFirma, (tFirma.id, 1), (tFirma.name, "Oil Company"), (tFirma.kurzbez, "OC"));
            // Tour 50 is dated today and Open; the tour tests rely on both its id and its state.
            Insert(conn, DBTables.tTour, (tTour.deviceID, DeviceId), (tTour.id, 50), (tTour.nr, "T-50"), (tTour.firmenID, 1),
                (tTour.tourDate, DateTime.Today), (tTour.state, (byte)TourState.Open));
        }

        mContext = new WorkContext();
        UI.Register<IWorkContext>(mContext);
    }

    public void Dispose()
    {
        // Teardown runs in reverse of setup: mContext.DB first, then PPCCManage if one exists,
        // then the service, and last the folder.
        mContext.DB.Dispose();
        mContext.DB.PPCCManage?.Stop();
        mService.Stop();
        try { Directory.Delete(mFolder, true); } catch (IOException) { } // the PPCC stand-in may still be writing its logs
    }

    /// <summary>
    /// Builds one row from column/value pairs, where each column is a member of the table's column
    /// enum. Run executes the insert, and the SqlInsert is disposed when the method returns.
    /// </summary>
    private static void Insert(IDbConnection conn, DBTables table, params (Enum column, object value)[] values)
    {
        using var insert = new SqlInsert(conn, table);
        foreach (var (column, value) in values)
            insert.Set(column, value);
        insert.Run();
    }

    private void SetSetting(SvzValues key, string value)
    {
        // The setting's key is stored as the enum's int value, and LoadAllSVZValues is called
        // after the insert so later reads see the new value.
        Insert(mContext.DB.GetDBConnection(), DBTables.tSVZ, (tSVZ.id, (int)key), (tSVZ.value, value));
        mContext.DB.svz.LoadAllSVZValues();
    }

    [Fact]
    public void AfterTheLoginANewSessionGoesThroughTheSessionStartChecksToTheMainMenu()
    {
        // A standard-closed session with the safety check switched on: login must lead to the
        // safety check first, and the check then leads to the main menu.
        mContext.TagesStartState = SessionStatus.StandardClosed;
        SetSetting(SvzValues.usingSafetyCheck, "1");

        Assert.Equal(typeof(ISafetyCheckLoginViewModel), UI.ShowNextViewModel(Screen.Of<ILoginViewModel>()));
        Assert.Equal(typeof(IMainMenuViewModel), UI.ShowNextViewModel(Screen.Of<ISafetyCheckLoginViewModel>()));

        // A session already open skips the checks, also after choosing the device.
        mContext.TagesStartState = SessionStatus.SessIsStarted;
        Assert.Equal(typeof(IMainMenuViewModel), UI.ShowNextViewModel(Screen.Of<ILoginViewModel>()));
        Assert.Equal(typeof(IMainMenuViewModel), UI.ShowNextViewModel(Screen.Of<IDeviceSelectionViewModel>()));

        // Exactly four entries, matching the four returned types in order, so every
        // ShowNextViewModel call above navigated once.
        Assert.Equal(new[] { typeof(ISafetyCheckLoginViewModel), typeof(IMainMenuViewModel), typeof(IMainMenuViewModel), typeof(IMainMenuViewModel) },
            mNavigation.Shown);
    }

    [Fact]
    public void TheOnboardInventoryIsConfirmedBeforeTheMainMenuWhenTheSettingAsksForIt()
    {
        mContext.TagesStartState = SessionStatus.SessIsStarted;
        SetSetting(SvzValues.ShowInventoryConfirmation, "1");

        // With the setting on, login goes to the inventory first and leaves
        // InventoryUseConfirmation set to true in ViewParameters for that screen.
        Assert.Equal(typeof(IInventoryViewModel), UI.ShowNextViewModel(Screen.Of<ILoginViewModel>()));
        Assert.True((bool)mContext.ViewParameters[ViewParameter.InventoryUseConfirmation]);

        // Confirmed at login it leads on to the main menu; opened from the menu it only closes.
        Assert.Equal(typeof(IMainMenuViewModel), UI.ShowNextViewModel(Screen.Of<IInventoryViewModel>(useConfirmation: true)));
        // Null means no further screen follows, which is why Shown ends with only two entries.
        Assert.Null(UI.ShowNextViewModel(Screen.Of<IInventoryViewModel>(useConfirmation: false)));
        Assert.Equal(new[] { typeof(IInventoryViewModel), typeof(IMainMenuViewModel) }, mNavigation.Shown);
    }

    [Fact]
    public void TheTourScreenNeedsATourAndTheDepotMenuStandsInForTheTourListWithoutTours()
    {
        // With no tour in ViewParameters yet, the expected Shown list has this first call open the
        // tour list instead of the tour screen.
        UI.ShowTour(mContext);
        mContext.ViewParameters[ViewParameter.Tour] = new Tour { Id = 50 };
        UI.ShowTour(mContext);
        // ToursDisabled is stored as its int value in text; after the reload, ShowTourList is
        // expected to open the depot menu instead.
        SetSetting(SvzValues.DepotVersionOptions, ((int)DepotVersionOptions.ToursDisabled).ToString());
        UI.ShowTourList(mContext);

        Assert.Equal(new[] { typeof(ITourListViewModel), typeof(ITourViewModel), typeof(IDepotMenuViewModel) }, mNavigation.Shown);
    }

    [Fact]
    public void AStartedTourIsJournaledAndClosingItMarksItClosed()
    {
        var tour = new Tour { Id = 50 };
        mContext.ViewParameters[ViewParameter.Tour] = tour;

        // Starting with tour 50 set in ViewParameters must succeed and make TM's TourID 50.
        Assert.True(DortaRia.Core.Tour.CommonTourLogic.StartingTour(0, mContext));
        Assert.Equal(50, mContext.TM.TourID);
        Assert.True(DortaRia.Core.Tour.CommonTourLogic.AllowClosingTour(tour, mContext));
        // Closing is checked four ways below: the Tour object's StateInternal, TourID back at 0,
        // the closed-in-session flag of gpsDB, and the tTour row itself.
        Assert.True(DortaRia.Core.Tour.CommonTourLogic.CommitCloseTour(tour));

        Assert.Equal(TourState.Closed, tour.StateInternal);
        Assert.Equal(0, mContext.TM.TourID);
        Assert.True(mContext.DB.gpsDB.WasTourClosedInCurrentSession());
        using var cmd = mContext.DB.GetDBConnection().CreateCommand();
        // Read back with raw SQL; SQLite hands integers back as long, hence Convert.ToInt64 and
        // the long cast of the expected state.
        cmd.CommandText = "SELECT state FROM tTour WHERE id = 50";
        Assert.Equal((long)TourState.Closed, Convert.ToInt64(cmd.ExecuteScalar()));
    }
}
