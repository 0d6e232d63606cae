/*
 * Acts as the session-wide context that owns the database, temporary sale and loading data, the
 * tour manager, view-to-view parameters and several helper services. It has three constructors:
 * the normal one builds everything, the testbed one sets only the parameter dictionaries and the
 * status bar, and the deserialization one restores the values written by GetObjectData. Helpers
 * that are not serialized are recreated by InitNonSerialized at the end of both full constructors.
 * When DB.svz.Compartments is on, a five-minute timer asks for compartment data. CloseSession runs
 * the end-of-day export, and Dispose releases the database and helper services.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldeRo.Server.ReceiptSigning.Contract;
using DortaRia.Common;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileDeviceService;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.DB.Export;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.Enums;
using DortaRia.Core.FormManager;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.VerkaufPayment;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Messsystem.CompartmentData;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Tour;
using DortaRia.Core.FVCommon.Util;
using DortaRia.Core.ViewContracts.Data;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Exceptions;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Utils;
using System.Timers;
using Timer = System.Timers.Timer;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.Work;
using DortaRia.Core.Forms;
using MvvmCross.ViewModels;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.MultiplatformClasses.Dashboard;


namespace DortaRia.Core
{
  [Serializable()]
  public class WorkContext : IWorkContext, ISerializable, IDisposable
  {
    /// <summary>
    /// Holds the theme only while no DB or svz is available; otherwise CurrentTheme reads and
    /// writes DB.svz.ColorTheme.
    /// </summary>
    private ColorTheme _currentTheme;
    /// <summary>
    /// The timer is only created when compartments are enabled, and it stays null otherwise.
    /// </summary>
    private Timer _compartmentTimer;
    [NonSerialized]
    private readonly Dictionary<ViewParameterNotSerialized, object> _viewParametersNotSerialized;
    public IStatusBarNotify StatusBar { get; }

    public IViewManager ViewManager { get; }
    public CustomerImageDownloader CustomerImageDownloader { get; set; }

    public FahrverkDB DB { get; private set; }

    public VerkaufTable TempVerkauf { get; set; }

    public Beladung TempBeladung { get; set; }

    public ITourManager TM { get; set; }

    public TrailerStates TrailerState { get; set; }

    public TrailerInventory TrailerInventory { get; set;  }

    public ImgHelper ImgHelper { get; }

    public string NormalCultureInfo { get; set; }

    public GlobalCompartmentDataManager GlobalCompartmentDataManager { get; private set; }

    public CompartmentInfo CompartmentInfoAtTourPositionStart { get; set; }
    
    public GlobalTotalizerManager GlobalTotalizerManager { get; private set; }

    public RegisterDeliveryDataSaver DeliveryDataSaver { get; private set; }

    public OsrParameters Osr { get; set; }

    public Dictionary<string, DB.GPSDB.GPSInfo> UploadImageGps { get; set; }

    public List<OrderWithAllocatedQuantity> OrdersWithAllocatedQuantity { get; set; }

    public string GUID { get; }

    /// <summary>
    /// If InitDb fails, construction stops early, and TempVerkauf, TM, ViewManager and the helper
    /// services stay null. The failure is recorded in ProgramStartErrorCodes.
    /// </summary>
    public WorkContext()
    {
      GUID = Guid.NewGuid().ToString();
      ViewParameters = new Dictionary<ViewParameter, object>();
      _viewParametersNotSerialized = new Dictionary<ViewParameterNotSerialized, object>();
      // The status bar must be resolved before InitDb, because the FahrverkDB constructor takes
      // it.
      StatusBar = UI.Resolve<IStatusBarNotify>();
      if (!InitDb()) return;
      InitNavi();
      TempVerkauf = new VerkaufTable(this);
      TempBeladung = new Beladung(this);
      // This call must come after TempVerkauf and TempBeladung are created, because the registered
      // view is built from both.
      RegisterLagerstandsView();
      ViewManager = new ViewManager(this);
      TM = new TourManager(this, false);
      // This call comes after InitDb, because the compartment timer setup reads DB.svz.
      InitNonSerialized();
      Log.Event($"WorkContextCreated (GUID={GUID})");
    }

    private void RegisterLagerstandsView()
    {
      var lagerstandsView = new LagerstandsView(TempVerkauf, TempBeladung);
      // The same instance is registered under its own type and under ILagerstandInfo, so both
      // lookups return one shared object.
      FvRegistry.Register(lagerstandsView);
      FvRegistry.Register<ILagerstandInfo>(lagerstandsView);
    }

    private bool InitDb()
    {
      try
      {
        DB = new FahrverkDB(StatusBar);
      }
      catch (Exception ex)
      {
        // SetCurrentIfNull keeps an error code that was already set, so an earlier start-up error
        // is not overwritten.
        ProgramStartErrorCodes.SetCurrentIfNull(
          ProgramStartErrorCodes.DatabaseNotInitialized(ex.Message));
        Log.Error(ex, "DB initialization failed");
        return false;
      }

      return true;
    }

    private void InitNavi()
    {
      try
      {
        Navi.InitializeNavi(DB.svz.UseNavigationSystem);
      }
      catch (Exception ex)
      {
        // A navigation failure is only logged, and construction goes on.
        Log.Error(ex, "Navi initialization failed");
      }
    }

    private void InitNonSerialized()
    {
      GlobalCompartmentDataManager = new GlobalCompartmentDataManager(this);
      GlobalTotalizerManager = new GlobalTotalizerManager(this);
      DeliveryDataSaver = new RegisterDeliveryDataSaver(this);
      CustomerImageDownloader = new CustomerImageDownloader(this);
      TrailerState = new TrailerStates(this);
      TrailerInventory = new TrailerInventory(this);
      InitializeCompartmentTimer();
    }

    public void GetBestellIDAndTourID(out int bestellID, out int tourID)
    {
      bestellID = TM.Bestellung.tmGetBestellID();
      tourID = TM.TourID;
    }

    public DateTime LoginDateTime { get; set; }

    public decimal LoginMileage { get; set; }

    public ColorTheme CurrentTheme
    {
      // With svz loaded, setting Dark stores it in svz.ColorTheme; without svz it is kept in
      // _currentTheme.
      get => DB?.svz != null ? DB.svz.ColorTheme : _currentTheme;
      set
      {
        if (DB?.svz != null)
        {
          DB.svz.ColorTheme = value;
        }
        else
        {
          _currentTheme = value;
        }
      }
    }

    public void ResetTempVerkauf()
    {
      TempVerkauf?.resetData();
    }

    public MvxViewModelRequest ChildToBeShownWhenMainViewGetsActive { get; set; }

    private void InitializeCompartmentTimer()
    {
      if (!DB.svz.Compartments)
      {
        return;
      }

      Log.Event($"{nameof(InitializeCompartmentTimer)}");
      // The interval is 300000 ms, which is five minutes. The timer is created here but not
      // started; StartCompartmentTimer starts it, and it keeps firing because AutoReset defaults
      // to true.
      _compartmentTimer = new Timer(300000);
      _compartmentTimer.Elapsed += (sender, args) => RequestCompartmentData();
    }

    private void RequestCompartmentData()
    {
      // No new request is made while any manager instance exists. If Instances is null, the
      // comparison is false and the request goes ahead.
      if (GlobalCompartmentDataManager.Instances?.Count > 0)
      {
        return;
      }

      // Create may return null, and in that case no request is sent.
      GlobalCompartmentDataManager.Create(true)?.RequestCompartmentData();
    }

    public void StartCompartmentTimer(bool askNow = false)
    {
      if (!DB.svz.Compartments)
      {
        return;
      }
      Log.Trace($"{nameof(StartCompartmentTimer)} {nameof(askNow)}={askNow}");
      // When askNow is true, data is requested right away instead of waiting for the first
      // five-minute tick.
      if (askNow)
      {
        RequestCompartmentData();
      }
      _compartmentTimer?.Start();
    }

    public void StopCompartmentTimer()
    {
      if (!DB.svz.Compartments)
      {
        return;
      }
      Log.Event($"{nameof(StopCompartmentTimer)}");
      _compartmentTimer?.Stop();
    }

    public bool IsTestbed { get; }

    /// <summary>
    /// Only the parameter dictionaries and the status bar are set here. DB, TM, ViewManager and
    /// GUID stay unset, and IsTestbed is true.
    /// </summary>
    private WorkContext(bool testbed)
    {
      ViewParameters = new Dictionary<ViewParameter, object>();
      _viewParametersNotSerialized = new Dictionary<ViewParameterNotSerialized, object>();
      StatusBar = UI.Resolve<IStatusBarNotify>();
      IsTestbed = true;
      Log.Event($"WorkContextCreated");
    }

    public static WorkContext ForTestBed()
    {
      return new WorkContext(true);
    }

    public Type CurrentlyShownFragmentViewModel { get; set; }

    /// <summary>
    /// The keys written here must match the ones the deserialization constructor reads. The theme
    /// is stored as an int, and TM is written with the declared type TourManager.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("tempVerkauf", TempVerkauf, typeof(VerkaufTable));
      info.AddValue("tempBeladung", TempBeladung, typeof(Beladung));
      info.AddValue("CompartmentInfoAtTourPositionStart", CompartmentInfoAtTourPositionStart, typeof(CompartmentInfo));
      info.AddValue("tourManager", TM, typeof(TourManager));
      info.AddValue("normalCultureInfo", NormalCultureInfo);
      info.AddValue("loginDateTime", LoginDateTime);
      info.AddValue("loginMileage", LoginMileage);
      info.AddValue("currentTheme", (int)CurrentTheme);
      info.AddValue("Osr", Osr, typeof(OsrParameters));
      info.AddValue("UploadImageGps", UploadImageGps, typeof(Dictionary<string, DB.GPSDB.GPSInfo>));
      info.AddValue("TourOpenedInThisSession", TourOpenedInThisSession);
      info.AddValue("OrdersWithAllocatedQuantity", OrdersWithAllocatedQuantity);
      info.AddValue("viewParameters", ViewParameters, typeof(Dictionary<ViewParameter, object>));
    }

    /// <summary>
    /// GUID is not restored, so a deserialized context keeps a null GUID.
    /// </summary>
    public WorkContext(SerializationInfo info, StreamingContext context)
    {
      _viewParametersNotSerialized = new Dictionary<ViewParameterNotSerialized, object>();
      StatusBar = UI.Resolve<IStatusBarNotify>();
      if (!InitDb()) return;
      InitNavi();
      TempVerkauf = (VerkaufTable)info.GetValue("tempVerkauf", typeof(VerkaufTable));
      // The restored sale and loading objects are reattached to this context before
      // RegisterLagerstandsView builds a view from them.
      TempVerkauf.SetWorkContext(this);
      TempBeladung = (Beladung)info.GetValue("tempBeladung", typeof(Beladung));
      TempBeladung.SetWorkContext(this);
      RegisterLagerstandsView();
      ViewManager = new ViewManager(this);
      TM = (TourManager)info.GetValue("tourManager", typeof(TourManager));
      TourOpenedInThisSession = info.GetBoolean("TourOpenedInThisSession");
      CompartmentInfoAtTourPositionStart = info.GetValue("CompartmentInfoAtTourPositionStart", typeof(CompartmentInfo)) as CompartmentInfo;
      NormalCultureInfo = info.GetString("normalCultureInfo");
      LoginDateTime = info.GetDateTime("loginDateTime");
      LoginMileage = info.GetDecimal("loginMileage");
      // The theme is assigned after InitDb, so it lands in DB.svz when that is available.
      CurrentTheme = (ColorTheme)info.GetInt32("currentTheme");
      Osr = info.GetValue("Osr", typeof(OsrParameters)) as OsrParameters;
      // The restored Osr parameters re-register their event handler with this context.
      Osr?.RegisterInventoryConfigManager.RegisterEventHandler(this);
      UploadImageGps = info.GetValue("UploadImageGps", typeof(Dictionary<string, DB.GPSDB.GPSInfo>)) as Dictionary<string, DB.GPSDB.GPSInfo>;
      OrdersWithAllocatedQuantity = info.GetValue("OrdersWithAllocatedQuantity", typeof(List<OrderWithAllocatedQuantity>)) as List<OrderWithAllocatedQuantity>;
      ViewParameters = (Dictionary<ViewParameter, object>)info.GetValue("viewParameters", typeof(Dictionary<ViewParameter, object>));
      // Helpers such as the compartment timer are built fresh last, after every serialized value
      // is back.
      InitNonSerialized();
      Log.Event($"WorkContextDeserialized");
    }

    public void Dispose()
    {
      DB.Dispose();
      CustomerImageDownloader.Dispose();
      TrailerState.Dispose();
      TrailerInventory.Dispose();
      // TextToSpeech is released through a static call, not through a member of this context.
      TextToSpeech.Dispose();
      Log.Event($"WorkContextDisposed (GUID={GUID})");
    }

    /// <summary>
    /// Registers are switched back on before Osr is disposed. Osr must not be null here, because
    /// Dispose is called on it directly.
    /// </summary>
    public void ClearOsrParametersAndReenableRegisters()
    {
      RegisterManager.SwitchInactiveRegistersOnOrOff(true);
      Osr.Dispose();
      Osr = null;
    }

    public bool TourOpenedInThisSession { get; set; }

    public SessionStatus TagesStartState { get; set; }

    /// <summary>
    /// Runs a full end-of-session export. Only the readyForReset state sets TagesStartState to
    /// endSession and returns true. Any other state shows an error text, leaves TagesStartState
    /// unchanged and returns false.
    /// </summary>
    public bool CloseSession()
    {
      StatusBar.SetStatusText(Dortaria.TextMessage.TextMsgNg.TagesendeWirdDurchgefuhrt);
      var activeDataInfo = FvRegistry.Resolve<ActiveDataInfo>();
      var exportManager = new DB.Export.DBExportManager(DB);
      var exportWorkingState = exportManager.LoadTransferManagement(ExportWorkingState.notStarted, 0.0m, SessionStatus.endSession, false, activeDataInfo.WorkingDate, DBExportFile.SendeModi.VollTransfer, false);
      if (exportWorkingState == ExportWorkingState.readyForReset)
      {
        TagesStartState = SessionStatus.endSession;
      }
      else
      {
        StatusBar.SetStatusText(Dortaria.TextMessage.TextMsgNg.TagesendeFehler);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Use this to pass data between Views (ViewModels)
    /// </summary>
    public Dictionary<ViewParameter, object> ViewParameters { get; set; }

    /// <summary>
    /// Exposes the same dictionary instance, so changes made by callers affect this context
    /// directly; its contents are never serialized.
    /// </summary>
    public Dictionary<ViewParameterNotSerialized, object> ViewParametersNotSerialized => _viewParametersNotSerialized;
  }
}
