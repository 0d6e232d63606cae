/*
 * Holds the shared connection to the local database and builds the services that use it. The
 * database path and password come from the PPCC manager's settings. The constructor runs in a
 * fixed order: it registers shared objects, prepares the Ftp folder, starts the PPCC manager,
 * opens and checks the database through DBInit, loads variables, checks the sale id start and
 * applies the driver culture. Services are created in two phases, with startup services built
 * before DBManager runs and the rest built only after it succeeds. The fields _kfzDevInfo and
 * _activeDataInfo are filled by LoadVariables and read by later methods. Dispose closes the
 * connection and blocks any reopening.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.Extensions;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.DB.Events;
using DortaRia.Core.DB.Export;
using DortaRia.Core.External.Events;
using DortaRia.Core.Forms;
using DortaRia.Core.Forms.MessageNotify;
using DortaRia.Core.FVCommon.Print;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.ActiveData;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Fahrer;
using DortaRia.Core.FVDB.Firma;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Kunde;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.FVDB.Localize;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.FVDB.Modules;
using DortaRia.Core.FVDB.DeliveryAuthorization;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.FVDB.Verkauf;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.TimeTable;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;

namespace DortaRia.Core.DB
{
    /// <summary>
    /// Access Class to local FVDB, FMDB and FVDimage DB
    /// </summary>
    public class FahrverkDB : IDBManagerDataAccess, IDBManager, IDBConnectionAccess, IVersionDB, IImportExportDB, IFahrverkGpsDB
    {
        /// <summary>
        /// Single connection shared by every query method. CreateDBConnection creates it when
        /// missing, closed or broken, and CloseDBConnection closes it and sets it to null. Both do
        /// so under _sqlConnectionLock.
        /// </summary>
        private IDbConnection _sqlCeConnection;
        /// <summary>
        /// Filled by RefreshDeviceInfo. Its DeviceID is read by GetDeviceID, CheckVerkaufIDStart
        /// and GetLagerLadungDB, so those need LoadVariables to have run first.
        /// </summary>
        private KfzDeviceInfo _kfzDevInfo;
        /// <summary>
        /// Loaded at the end of LoadVariables. It supplies the driver id and working date to other
        /// methods and receives the cash balance and working date in SaveLoginData.
        /// </summary>
        private ActiveDataInfo _activeDataInfo;
        private readonly IStatusBarNotify _statusBar;
        /// <summary>
        /// Set only by Dispose. Once true, CreateDBConnection throws instead of opening a new
        /// connection.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Assigned in DBInit only after DBManager.StartupDB succeeds, and before InitializeDbs
        /// hands it to TourDb.
        /// </summary>
        public ActiveData activeData { get; private set; }
        /// <summary>
        /// PPCC Verwaltung
        /// </summary>
        public PPCCManager PPCCManage { get; private set; }
        /// <summary>
        /// Taken from the PPCC settings in DBInit. It is the file that is opened, deleted,
        /// compacted and returned as the restore file name.
        /// </summary>
        public string dbLagerverkPath { get; private set; }
        public ImageController imageController { get; private set; }
        private readonly object _sqlConnectionLock = new object();
        public SVZ svz { get; private set; }
        /// <summary>
        /// Filled on the first read of IImportExportDB.ZipPassword and reused after that.
        /// </summary>
        private string _zipPassword;
        /// <summary>
        /// Created or emptied by controllFTPDir during construction, then given to FileManager and
        /// exposed through IImportExportDB.FtpDir.
        /// </summary>
        private readonly string _ftpDir = Path.Combine(FvApplication.GetAppPath(), "Ftp");
        public ImageType imageType { get; private set; } = ImageType.CameraFormat;
        public DBExport exportDB { get; private set; }
        public DBImport dbImport { get; private set; }
        public IDataSender LiveDataSender => _dataSender;
        /// <summary>
        /// Holds the exception from the most recent failed attempt to open the connection. Nothing
        /// in this class clears it when a later attempt succeeds.
        /// </summary>
        public Exception LastConnectionException { get; set; }
        public GPSDB gpsDB { get; private set; }
        public TourAblauf tourAblauf { get; private set; }
        public TimeDB timeDB { get; private set; }
        public VerkaufDB dbVerkauf { get; private set; }
        public AdditionalFieldsService AdditionalFields { get; private set; }
        public LoadLocationDb LoadLocation { get; private set; }
        public PaymentModesDb PaymentModes { get; private set; }
        public ReceiptDb Receipt { get; private set; }
        public UnloadPointDb UnloadPoint { get; private set; }
        public CustomerDb Customer { get; private set; }
        public PrintLogDb PrintLog { get; private set; }
        public SafetyCheckDb SafetyCheck { get; private set; }
        public SafetyResultDb SafetyResult { get; private set; }
        public SessionDb Session { get; private set; }
        public VersionDb Version { get; private set; }
        public VehicleDb Vehicle { get; private set; }
        public DriverDb Driver { get; private set; }
        public CompanyDb Company { get; private set; }
        public SvzDb SvzDb { get; private set; }
        public OrderDb Order { get; private set; }
        public TourLoadingDb TourLoading { get; private set; }
        public TourDb Tour { get; private set; }
        public EquipmentDb Equipment { get; private set; }
        public UllageChartProfileDB UllageChartProfile { get; private set; }
        public CustomerImageDB CustomerImageDb { get; private set; }

        public Modules Modules { get; private set; }
        public BulkPlantTankDB BulkPlantTank { get; private set; }
        public DeliveryAuthorizationDB DeliveryAuthorization { get; private set; }

        /// <summary>
        /// Make all important DbServices available
        /// as they are needed for certain initializations
        /// </summary>
        private void InitializeDbsNeededAtStartupDB()
        {
            // SvzDb is handed the LoadVariables method. It comes first here, and svz has already
            // been created in DBInit.
            SvzDb = new SvzDb(this, LoadVariables);

            Version = new VersionDb(this);
            Vehicle = new VehicleDb(this);
            SafetyCheck = new SafetyCheckDb(this);

            // VerkaufDB is built before OrderDb because OrderDb takes it as a constructor
            // argument.
            dbVerkauf = new VerkaufDB(this);
            Order = new OrderDb(this, dbVerkauf);
        }

        /// <summary>
        /// Make all other DbServices available
        /// </summary>
        private void InitializeDbs()
        {
            // The order matters because services take earlier ones as arguments. gpsDB comes
            // before SafetyResult, Session and Tour, PaymentModes before Receipt and Customer, and
            // UnloadPoint and Company before Customer. SafetyResult comes before Session and
            // UnloadPoint before Equipment. svz and activeData must already be set, which DBInit
            // ensures.
            gpsDB = new GPSDB(this);

            timeDB = new TimeDB(this);
            tourAblauf = new TourAblauf(this);

            AdditionalFields = new AdditionalFieldsService(this);
            LoadLocation = new LoadLocationDb(this, svz);
            PaymentModes = new PaymentModesDb(this);
            Receipt = new ReceiptDb(this, svz, PaymentModes);
            Company = new CompanyDb(this, svz);
            UnloadPoint = new UnloadPointDb(this, svz);
            Customer = new CustomerDb(this, svz, PaymentModes, UnloadPoint, Company);
            PrintLog = new PrintLogDb(this, svz);
            SafetyResult = new SafetyResultDb(this, gpsDB);
            Session = new SessionDb(this, gpsDB, SafetyResult);
            Driver = new DriverDb(this);
            TourLoading = new TourLoadingDb(this);
            Tour = new TourDb(this, activeData, gpsDB, tourAblauf);
            Equipment = new EquipmentDb(this, UnloadPoint);
            UllageChartProfile = new UllageChartProfileDB(this);
            CustomerImageDb = new CustomerImageDB(this);
            Modules = new Modules(this);
            BulkPlantTank = new BulkPlantTankDB(this);
            DeliveryAuthorization = new DeliveryAuthorizationDB(this);
        }

        public IDbConnection GetDBConnection()
        {
            return getDBConnection();
        }

        /// <summary>
        /// Reads gpsDB, so it is only usable after InitializeDbs has run.
        /// </summary>
        public int GetSessID() => gpsDB.SessID;
        public int GetDeviceID() => _kfzDevInfo.DeviceID;

        /// <summary>
        /// Calls CreateDBConnection first so a closed or broken connection is reopened, then
        /// returns the shared field. If opening failed, the field still holds its previous value,
        /// and LastConnectionException holds the cause.
        /// </summary>
        public IDbConnection getDBConnection()
        {
            CreateDBConnection();
            return _sqlCeConnection;
        }



        /// <summary>
        /// löscht die Datenbank komplett
        /// </summary>
        public void deleteDB()
        {
            // The connection is closed before deleting so the file is not held open. Errors are
            // logged and not rethrown, so a failed delete leaves the file in place.
            try
            {
                CloseDBConnection();
                if (File.Exists(dbLagerverkPath))
                {
                    File.Delete(dbLagerverkPath);
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Info", "FahrverkDB.deleteDB");
            }
        }


        /// <summary>
        /// öffnet die Verbindung zur DB
        /// </summary>
        /// <returns></returns>
        public bool CreateDBConnection()
        {
            // Stays false when the existing connection was already usable, and the method also
            // returns false when opening fails. The result is true only when this call built a new
            // connection.
            var res = false;

            lock (_sqlConnectionLock)
            {
                // Any state other than missing, closed or broken keeps the current connection
                // object as it is.
                if (_sqlCeConnection == null || _sqlCeConnection.State == ConnectionState.Closed ||
                    _sqlCeConnection.State == ConnectionState.Broken)
                {
                    if (_disposed)
                    {
                        // Once this object is disposed, database can no longer be opened.
                        throw new ObjectDisposedException(nameof(FahrverkDB));
                    }

                    try
                    {
                        // Path and password both come from the PPCC settings, so PPCCManage must
                        // be started before the first call.
                        _sqlCeConnection = DbConnectionFactory.Create(dbLagerverkPath, PPCCManage.Settings.DBPassword,
                            true, true, true);
                    }
                    catch (Exception e)
                    {
                        LastConnectionException = e;
                        Log.Error(e, "Info", "Unable to open DB connection.");
                        // Records a start error code only if none has been set yet, so the first
                        // failure during startup is the one kept.
                        ProgramStartErrorCodes.SetCurrentIfNull(ProgramStartErrorCodes.ErrorOpeningDatabase(e.Message));
                        return false;
                    }

                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// schliesst die Verbindung zur DB
        /// </summary>
        public void CloseDBConnection()
        {
            // Uses the same lock as CreateDBConnection, so a close cannot interleave with an open.
            // Setting the field to null makes the next CreateDBConnection build a fresh
            // connection.
            lock (_sqlConnectionLock)
            {
                if (_sqlCeConnection != null)
                {
                    _sqlCeConnection.Close();
                    _sqlCeConnection = null;
                }
            }
        }

        /// <summary>
        /// Static, so a later FahrverkDB instance can stop the manager started by an earlier one
        /// before it starts its own.
        /// </summary>
        private static PPCCManager _lastPpccManager;
        private DataSender _dataSender;
        /// <summary>
        /// Starten des Switch-Controller
        /// </summary>
        private void StartSwitchController()
        {
            // Returns early while a manager exists. The constructor sets PPCCManage to null before
            // calling again to force a restart.
            if (PPCCManage != null)
            {
                return;
            }

            // Stop old PpccManager first.
            // It would be preferable to inject one single PpccManager instance to this (singleton) object.
            // Then it could be stopped via the constructor that receives it.
            _lastPpccManager?.Stop();

            // The new manager is remembered in the static field right away so the next restart or
            // instance can stop it.
            PPCCManage = new PPCCManager();
            _lastPpccManager = PPCCManage;
            PPCCManage.RegisterConfigErrorMessage();

            PrinterConnection.RegisterPrinterEvents(PPCCManage);
            // _dataSender is still null on the first call from the constructor, because DBInit
            // creates it later. Only the restart after a data load registers it here.
            _dataSender?.RegisterToUpdateReceivedEvent();
            DeviceServerInfoCheck.RegisterToEvents(PPCCManage);
            ViewStateSaver.RegisterToEvents(PPCCManage);

            PPCCManage.Start();

            // The same FVEvents instance is registered under both its class and its interface.
            // SaveLoginData resolves it by class.
            var evt = new FVEvents(PPCCManage);
            FvRegistry.Register<FVEvents>(evt);
            FvRegistry.Register<IFVEvents>(evt);
        }

        public bool InitFinished()
        {
            var db = new ActiveDataDB();
            // TryParse leaves verNr at 0 when the stored dbVersion is missing or not a number,
            // which then fails the comparison below.
            int.TryParse(db.GetDeviceSetting(null, ActiveDataID.dbVersion), out int verNr);

            // Only when an import version manager exists and the stored version matches is the
            // answer taken from AllDataLoaded. Otherwise a start error is recorded and false is
            // returned.
            if (dbImport?.VersManager != null && 138/*Service Major Version*/ == verNr)
            {
                return dbImport.VersManager.AllDataLoaded();
            }

            ProgramStartErrorCodes.SetCurrentIfNullAndReportError(ProgramStartErrorCodes.DbImportNotInitialized);
            return false;
        }

        /// <summary>
        /// Datenbank-Zugriffs-Klasse
        /// </summary>
        public FahrverkDB(IStatusBarNotify aLvController)
        {
            // These objects are registered first so later steps can resolve them, for example
            // DbVariables in LoadSVZVariables.
            FvRegistry.Register(new UpdateInformations());
            FvRegistry.Register<IShortmessageShow>(new MessageNotifier());
            FvRegistry.Register(new DbVariables());

            _statusBar = aLvController;

            // The converter must be set before any query that formats dates, such as
            // getPersonalInfo and getHighestDBDate.
            DBUtils.DBConvert = new DBConverter();
            controllFTPDir();

            // The manager must exist before DBInit, which reads its Settings for the database path
            // and password.
            StartSwitchController();

            if (DBInit(out bool dataWasLoaded))
            {
                // LoadVariables comes first because it loads the device info that
                // CheckVerkaufIDStart needs. SetLastCultureInfo uses SafetyCheck, which was
                // created in DBInit.
                LoadVariables();
                CheckVerkaufIDStart();
                SetLastCultureInfo();
                if (dataWasLoaded)
                {
                    // Runs only when startup reported that data was loaded. The SVZ settings are
                    // sent, the PPCC service is stopped (waiting up to three minutes) and started
                    // again, and a new manager is created before the versions are published.
                    Log.Trace("DortaRia DB has been initialized, sending SVZ settings to PPCC and then restarting it.");
                    SvzToPpccSettingsSender.SendToPpcc(this);

                    var service = UI.Resolve<IPpccServiceManager>();
                    service.StopPpccServiceAndWaitUntilStopped(TimeSpan.FromMinutes(3));
                    service.StartPpccService();

                    // Clearing the property lets the guard in StartSwitchController pass. The old
                    // manager is stopped through _lastPpccManager, and _dataSender now exists so
                    // it gets registered.
                    PPCCManage = null;
                    StartSwitchController();

                    dbImport.VersManager.PublishVersions();
                }
            }
            else
            {
                // Throwing here means no partly initialized instance is returned to the caller.
                throw new Exception("DB-Init failed");
            }
        }

        public void SetLastCultureInfo()
        {
            try
            {
                // The culture is read from the ActiveDataInfo in the registry, not from the
                // _activeDataInfo field. An empty or null value falls back to the default culture.
                string cult = FvRegistry.Resolve<ActiveDataInfo>().DriverCultureInfo;

                if (!string.IsNullOrEmpty(cult))
                {
                    Utils.Utils.SetTextMsgCultureInfo(new CultureInfo(cult));
                    Language.UpdateLanguage(cult);

                    var localizeDB = new LocalizeDB(cult) { LocalizeEachTableOnlyOnce = true };
                    // In both branches the safety checks are regenerated only when LoadCultureInfo
                    // returns true. Any exception is logged and the current culture stays in
                    // place.
                    if (localizeDB.LoadCultureInfo())
                    {
                        SafetyCheck.generatetSafetyCheck();
                    }
                }
                else
                {
                    var localizeDB = new LocalizeDB(LocalizeDB.DefaultCulture) { LocalizeEachTableOnlyOnce = true };
                    if (localizeDB.LoadCultureInfo())
                    {
                        SafetyCheck.generatetSafetyCheck();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Info", "FahrverkDB.SetLastCultureInfo");
            }
        }

        /// <summary>
        /// DB initialisieren
        /// </summary>
        private bool DBInit(out bool dataWasLoaded)
        {
            // Assigned up front because the out parameter must be set on every path. It becomes
            // true only through StartupDB.
            dataWasLoaded = false;
            // Without settings there is no database path or password. The error is recorded, false
            // is returned, and the constructor then throws.
            if (PPCCManage.Settings != null)
            {
                dbLagerverkPath = PPCCManage.Settings.DBPath;
                imageController = new ImageController(this);
                // svz is created and registered before the service constructors that take it as an
                // argument.
                svz = new SVZ(this);

                FvRegistry.Register(svz);

                dbImport = new DBImport(this);

                FileManager = new FileManager(_ftpDir);
                _dataSender = new DataSender(this);
                // A send asks for the live transfer: the changes so far are exported and handed to the PPCC for upload.
                _dataSender.SendRequested += manual => new Transfer(UI.Resolve<IWorkContext>()).StartTransfer(0m, null, false, null);

                // These services are created before DBManager runs StartupDB, which receives this
                // instance.
                InitializeDbsNeededAtStartupDB();

                var dbManager = new DBManager(this);
                if (dbManager.StartupDB(out dataWasLoaded))
                {
                    // Only after a successful startup are exportDB, activeData and the remaining
                    // services created and the connection opened. On failure they stay null and
                    // false is returned.
                    exportDB = new DBExport(this);
                    activeData = new ActiveData();

                    InitializeDbs();

                    CreateDBConnection();

                    return true;
                }
            }
            else
            {
                ProgramStartErrorCodes.SetCurrentIfNullAndReportError(ProgramStartErrorCodes.PpccSettingsAreNull);
            }

            return false;
        }

        public FileManager FileManager { get; set; }

        /// <summary>
        /// Login-Daten speichern
        /// </summary>
        public int SaveLoginData(SessionStatus sessState, decimal newKassastand, DateTime newWorkingDate,
            string infoText, decimal newKmStand, List<SafetyCheckValue> safetyCheckValues, byte[] signature)
        {
            // When the cash balance is hidden, the stored balance is forced to 0; otherwise the
            // entered newKassastand is stored.
            if (svz.CashBalanceOptions == CashBalanceProperties.KassastandNotVisible)
            {
                // Writes into _activeDataInfo, so LoadVariables must have run before the login is
                // saved.
                _activeDataInfo.KassaStand = 0.0M;
            }
            else
            {
                _activeDataInfo.KassaStand = newKassastand;
            }

            _activeDataInfo.WorkingDate = newWorkingDate;

            //sess aktualisieren
            Session.SaveSession(null, sessState, newKmStand, infoText, safetyCheckValues, false,
                newWorkingDate, out int sessID, signature);

            //gpsDB control / soll einen neuen Eintrag bekommen
            decimal gpsKmStand = gpsDB.GetKMStand();
            int gpsSessID = gpsDB.SetLogin(_activeDataInfo.FahrerID, gpsKmStand);
            FvRegistry.Resolve<FVEvents>().DriverLogin(gpsSessID, _activeDataInfo.FahrerID, gpsKmStand);

            return sessID;
        }

        /// <summary>
        /// überprüft die eindeutige Verkaufsid für die Datenbanken - fehlt die verkStart-Nr dann wird sie generiert
        /// </summary>
        /// <returns></returns>
        public bool CheckVerkaufIDStart()
        {
            // A device without a positive id skips the check and reports success.
            if (_kfzDevInfo.DeviceID <= 0)
            {
                return true;
            }

            bool worked = false;
            // Every column that holds a sale id. The new start must lie above the largest value in
            // any of them.
            CheckColumn[] searchVStart =
            {
                new CheckColumn(DBTables.tVerkauf, tVerkauf.id),
                new CheckColumn(DBTables.tVerkauflinie, tVerkauflinie.verkaufID),
                new CheckColumn(DBTables.tVerkauflinieRech, tVerkauflinieRech.verkaufID),
                new CheckColumn(DBTables.tVerkLinieLog, tVerkLinieLog.verkaufID),
                new CheckColumn(DBTables.tVerkLinieRechLog, tVerkLinieRechLog.verkaufID),
                new CheckColumn(DBTables.tVerkLog, tVerkLog.verkaufID),
                new CheckColumn(DBTables.tLadung, tLadung.verkaufID),
                new CheckColumn(DBTables.tBestellung, tBestellung.verkaufID),
            };


            IDbConnection sqlCeCon = getDBConnection();
            using (IDbTransaction sqlCeTrans = sqlCeCon.BeginTransaction())
            {
                try
                {
                    using (IDbCommand sqlCeCmd = sqlCeCon.CreateCommand())
                    {
                        sqlCeCmd.CommandType = CommandType.Text;

                        sqlCeCmd.CommandText = $"SELECT verkStart FROM tDevice WHERE id = {_kfzDevInfo.DeviceID}";
                        // The stored start value is used when positive; otherwise counting begins
                        // at 1.
                        int verkStart = (int)sqlCeCmd.ExecuteScalar();
                        int newVerkStart = verkStart > 0 ? verkStart : 1;
                        // Example: verkStart 0 gives 1. A maximum of 57 in tVerkauf.id raises it
                        // to 58, and a maximum of 60 in tLadung.verkaufID raises it to 61. Smaller
                        // maxima in the other tables leave it at 61.
                        foreach (var column in searchVStart)
                        {
                            sqlCeCmd.CommandText = $"SELECT MAX ({column.column}) FROM {column.table}";
                            object dbMaxVerkeufsID = sqlCeCmd.ExecuteScalar();
                            // Empty tables return DBNull and are skipped without changing the
                            // value.
                            if ((dbMaxVerkeufsID != null) && (dbMaxVerkeufsID != DBNull.Value))
                            {
                                var maxVStart = Convert.ToInt32(dbMaxVerkeufsID);
                                if (newVerkStart <= maxVStart)
                                {
                                    newVerkStart = maxVStart + 1;
                                }
                            }
                        }

                        // The command is attached to the transaction before the two writes, so
                        // both commit or roll back together.
                        sqlCeCmd.Transaction = sqlCeTrans;

                        var adsdb = new ActiveDataDB();
                        // activeVerkaufID is written on every run, even when the start value did
                        // not change.
                        Log.Assert(adsdb.SetDeviceSetting(sqlCeCmd, ActiveDataID.activeVerkaufID, newVerkStart),
                            "Error updating tDevice(activeVerkID), even though we already read data from that row.");

                        // tDevice.verkStart is rewritten only when the computed value differs.
                        // Exactly one row must be affected.
                        if (verkStart != newVerkStart)
                        {
                            sqlCeCmd.CommandText =
                                "UPDATE tDevice SET verkStart = " + newVerkStart +
                                " WHERE id = " + _kfzDevInfo.DeviceID;
                            sqlCeCmd.ExecuteNonQuery(ExpectAffectedRows.ExactlyOne);
                        }

                        sqlCeTrans.Commit();

                        Log.Event("CheckVerkaufIDStart", "New verkStart set:", newVerkStart.ToString());
                    }

                    worked = true;
                }
                catch (Exception e)
                {
                    // Any failure rolls back the transaction, logs the error and leaves worked
                    // false.
                    sqlCeTrans.Rollback();
                    Log.Error(e, "Info", "FahrverkDB.CheckVerkaufIDStart");
                }
            }

            return worked;
        }

        /// <summary>
        /// falls die FTP-Dir nicht exisitert - erstellen / sonst leeren
        /// </summary>
        private void controllFTPDir()
        {
            try
            {
                // The Ftp folder is created if it is missing, otherwise it is emptied of earlier
                // contents. Exceptions are swallowed so the constructor continues.
                if (!Directory.Exists(_ftpDir))
                {
                    Directory.CreateDirectory(_ftpDir);
                }
                else
                {
                    Utils.Utils.ClearDir(_ftpDir);
                }

                //falls vorhanden tempDir ebenfalls leeren - gab fehler wenn Versionsupdate in Out gps ausgeführt wurde
                string dir = "\\Temp";
                if (Directory.Exists(dir))
                {
                    Utils.Utils.ClearDir(dir);
                }
            }
            catch
            {
            }
        }

        public void RefreshDeviceInfo()
        {
            // Reloads the device info from the vehicle table. The spedition company check runs
            // only once svz exists.
            _kfzDevInfo = Vehicle.LoadDeviceInfo();
            if (svz != null)
            {
                _kfzDevInfo.CheckSpeditionsFirma(svz);
            }
        }

        /// <summary>
        /// Setzen allgemeiner interner Datenbankvariablen
        /// </summary>
        public void LoadVariables()
        {
            try
            {
                // The steps run in order: open the connection, load device info, load companies,
                // load the SVZ values, then load the active data, which needs
                // svz.UsingWorkingDateChange.
                CreateDBConnection();

                RefreshDeviceInfo();

                var firmenInit = new FirmenInit();
                firmenInit.LoadFirmen();

                LoadSVZVariables();

                var activeDataDb = new ActiveDataDB();
                _activeDataInfo = activeDataDb.LoadActiveData(svz.UsingWorkingDateChange);
            }
            catch (Exception e)
            {
                // Failures are recorded as the first start error and logged. Fields not reached
                // keep their previous values.
                ProgramStartErrorCodes.SetCurrentIfNull(ProgramStartErrorCodes.ErrorLoadingDbVariables(e.Message));
                Log.Error(e);
            }
        }

        public void LoadSVZVariables()
        {
            try
            {
                CreateDBConnection();
                // Loads every SVZ value, then pushes them into the form settings, image
                // controller, print culture and VAT values.
                svz.LoadAllSVZValues();

                imageType = ImageType.CameraFormat;
                FormSettings.SetValues(svz.DruckerTyp == PrinterType.NoPrinter, svz.UseTankNummern,
                    svz.DippingType, svz.usingTemperature, svz.useBtBarLiefRech,
                    svz.PriceRound, svz.ValueRound);
                // The image database opens with the same password as the main database.
                imageController.SetConnectionSettings(FvApplication.ImageDbPath, PPCCManage.Settings.DBPassword);
                PrintCultureInfo.PrintCulture = svz.PrintCulture;
                FvRegistry.Resolve<DbVariables>().SetMwSt(svz.loadMwSt);

                var kfzDevInfo = FvRegistry.Resolve<KfzDeviceInfo>();
                if (kfzDevInfo != null)
                {
                    kfzDevInfo.CheckSpeditionsFirma(svz);
                    // The tank size is updated only when compartments are enabled in the SVZ
                    // values.
                    if (svz?.Compartments ?? false)
                        kfzDevInfo.UpdateTankSize();
                }
            }
            catch (Exception e)
            {
                ProgramStartErrorCodes.SetCurrentIfNull(ProgramStartErrorCodes.ErrorLoadingSvzValues(e.Message));
                Log.Error(e);
            }
        }

        /// <summary>
        /// liefert den Namen für das Gebiet zurück
        /// </summary>
        public string getGebietsName(int newGebietsID)
        {
            // Returned unchanged when no row matches, when the name is null, or when the query
            // fails.
            string gebietsName = DefaultValues.Unknown;

            IDbConnection sqlCeCon = getDBConnection();
            try
            {
                using (IDbCommand sqlCeCmd = sqlCeCon.CreateCommand())
                {
                    sqlCeCmd.CommandType = CommandType.Text;

                    sqlCeCmd.CommandText = "SELECT name  FROM  tDatenGebiet  WHERE id = " +
                                           newGebietsID.ToString();

                    object objGebietsName = sqlCeCmd.ExecuteScalar();

                    if ((objGebietsName != null) && (objGebietsName != DBNull.Value))
                    {
                        gebietsName = objGebietsName.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return gebietsName;
        }

        /// <summary>
        /// liefert die aktuelle Personalinformation zurück
        /// </summary>
        [LocalizationRequired(false)]
        public List<PersInfo> getPersonalInfo()
        {
            List<PersInfo> personalInfo = new List<PersInfo>();

            IDbConnection sqlCeCon = getDBConnection();
            try
            {
                // Uses the stored working date, not the system clock, to choose entries.
                DateTime now = _activeDataInfo.WorkingDate;

                using (IDbCommand sqlCeCmd = sqlCeCon.CreateCommand())
                {
                    sqlCeCmd.CommandType = CommandType.Text;

                    // Both ends of the von–bis range are inclusive, so an entry valid from the
                    // working date itself is included.
                    string selectQuery = "SELECT titel, info  FROM tPersonalInfo" +
                                      "  WHERE von <= " + DBUtils.DBConvert.GetDBDateStr(now) +
                                      " AND bis >= " + DBUtils.DBConvert.GetDBDateStr(now);

                    sqlCeCmd.CommandText = selectQuery;

                    using (var sqlCeReader = sqlCeCmd.ExecuteReader())
                    {
                        while (sqlCeReader.Read())
                        {
                            PersInfo personalInfoData = new PersInfo();

                            personalInfoData.title = sqlCeReader.GetString(0);
                            personalInfoData.info = sqlCeReader.GetString(1);

                            personalInfo.Add(personalInfoData);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return personalInfo;
        }

        /// <summary>
        /// liefert das hächste Datum aus der DB
        /// </summary>
        public DateTime getHighestDBDate()
        {
            // Each pair names a table and a date column whose maximum is checked.
            CheckColumn[] searchDateAndTime =
            {
                new CheckColumn(DBTables.tVerkauf, tVerkauf.Verkaufsdatum),
                new CheckColumn(DBTables.tLadung, tLadung.DateTime),
                new CheckColumn(DBTables.tVersion, tVersion.loadDate),
            };

            // Starting from the current time means the result is never earlier than now. If the
            // latest sale was yesterday the result is now, but a load dated tomorrow is returned
            // as is.
            DateTime maxDateTime = DateTime.Now;

            IDbConnection sqlCeCon = getDBConnection();
            try
            {
                using (IDbCommand sqlCeCmd = sqlCeCon.CreateCommand())
                {
                    sqlCeCmd.CommandType = CommandType.Text;

                    //max. Datum in der DB suchen
                    for (int i = 0; i < searchDateAndTime.GetLength(0); ++i)
                    {
                        sqlCeCmd.CommandText = "Select MAX(" + searchDateAndTime[i].column + ") FROM " +
                                               searchDateAndTime[i].table;

                        object dbMaxDateTime = sqlCeCmd.ExecuteScalar();

                        if ((dbMaxDateTime != null) && (dbMaxDateTime != DBNull.Value))
                        {
                            // The raw value goes through the shared converter set in the
                            // constructor.
                            DateTime dbDateTime = DBUtils.DBConvert.GetDBDateTimeFromObj(dbMaxDateTime);
                            if (maxDateTime < dbDateTime)
                            {
                                maxDateTime = dbDateTime;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return maxDateTime;
        }

        public bool showBelegNrWarning(Firma firma)
        {
            // Every status except ok returns true after showing its message. An unlisted status is
            // logged and also returns true.
            bool showBelegNrWarning = true;
            Firma.BelegNrBereich status = firma.GetBelegBereichStatus();
            Log.Assert(status != Firma.BelegNrBereich.noCheck,
                "Receipt number range reserve was not checked yet, this should have happened at program start.");

            switch (status)
            {
                case Firma.BelegNrBereich.ok:
                    showBelegNrWarning = false;
                    break;

                case Firma.BelegNrBereich.noDBEntry:
                // noCheck is asserted not to happen. If it does, it shows the same message as a
                // missing database entry.
                case Firma.BelegNrBereich.noCheck:
                    FVMsgBox.ShowMsg(_statusBar, MessageID.BelegNrNull);
                    break;

                case Firma.BelegNrBereich.err:
                    FVMsgBox.ShowMsg(_statusBar, MessageID.BelegNrErr);
                    break;

                case Firma.BelegNrBereich.knapp:
                case Firma.BelegNrBereich.lastNr:
                    FVMsgBox.ShowMsg(_statusBar, MessageID.BelegNrKnapp);
                    break;

                case Firma.BelegNrBereich.verbraucht:
                    FVMsgBox.ShowMsg(_statusBar, MessageID.BelegNrAus);
                    break;

                default:
                    Log.ErrorSwitchIncomplete(status, this);
                    break;
            }

            return showBelegNrWarning;
        }

        public string getRestoreDBFahrverkFileName()
        {
            return dbLagerverkPath;
        }

        /// <summary>
        /// komprimiert die DB
        /// </summary>
        /// <returns></returns>
        public bool compactDB(bool fahrverkaufDB)
        {
            string dbFile;
            // True selects the main database and false the image database. The PPCC password is
            // passed both as the source and the target password.
            if (fahrverkaufDB)
            {
                dbFile = dbLagerverkPath;
            }
            else
            {
                dbFile = imageController.DBPath;
            }
            return compactDB(dbFile, PPCCManage.Settings.DBPassword, PPCCManage.Settings.DBPassword);
        }

        public bool compactDB(string dbFile, string passwdFrom, string passwdTo)
        {
            try
            {
                var details = new Dictionary<string, string>
                {{"database", dbFile}};
                // An empty path is only logged and returns false. Exceptions are also logged and
                // return false.
                if (!string.IsNullOrEmpty(dbFile))
                {
                    Log.Event("Compress database", details);
                    DbMaintenance.CompressDatabase(dbFile, passwdFrom);
                    return true;
                }

                Log.Event("CompressDbErrorNoDbPathDefined", details);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return false;
        }

        /// <summary>
        /// Null means not yet queried. After the first query, the result is kept for the life of
        /// this object.
        /// </summary>
        private bool? _temperatureCompensatedProductsExist;
        public bool TemperatureCompensatedProductsExist()
        {
            // When no onboard values are queried, the method returns false without touching the
            // database or the cache.
            if (svz.QueryOnboardValues != QueryOnboardValues.None)
            {
                return DataInTableExists(ref _temperatureCompensatedProductsExist, DBTables.tArtikel, tArtikel.id,
                    $"{nameof(tArtikel.temperatureCompensated)}=1");
            }

            return false;
        }

        private bool? _customerProductWhiteListEntriesExist;
        public bool CustomerProductWhiteListEntriesExist()
        {
            return DataInTableExists(ref _customerProductWhiteListEntriesExist, DBTables.tKundeArtikelWhiteList,
                tKundeArtikelWhiteList.artikelID);
        }

        private bool DataInTableExists(ref bool? cachedValue, DBTables table, Enum column, string filter = null)
        {
            // A cached answer is returned without a query. Nothing in this class resets the cache,
            // so rows added later do not change the result.
            if (cachedValue != null)
            {
                return cachedValue.Value;
            }

            var sqlCeCon = getDBConnection();
            try
            {
                using (var sqlCeCmd = sqlCeCon.CreateCommand())
                {
                    // Builds SELECT column FROM table, adding WHERE filter when a filter is given.
                    sqlCeCmd.CommandText = $"SELECT {column} FROM {table}" +
                                           (filter != null ? " WHERE " + filter : "");

                    using (var sqlCeReader = sqlCeCmd.ExecuteReader())
                    {
                        // Read returns true when at least one row exists. That result is stored
                        // through the ref parameter into the caller's cache field.
                        cachedValue = sqlCeReader.Read();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return cachedValue.Value;
        }

        public LagerLadungDB GetLagerLadungDB()
        {
            // Marks the data as changed for the live sender before handing out a LagerLadungDB
            // bound to the current device, GPS session and driver.
            _dataSender.DataHasChanged();
            return new LagerLadungDB(_kfzDevInfo.DeviceID, gpsDB.SessID, _activeDataInfo.FahrerID);
        }
        #region DortaRia.Common.DeviceDataUpdate

        /// <summary>
        /// gpsDB is null until InitializeDbs runs, so callers can check this before using the other
        /// members, which forward to gpsDB.
        /// </summary>
        bool IVersionDB.IsGpsDbAvailable() => gpsDB != null;
        decimal IVersionDB.GetGpsKmStand() => gpsDB.GetKMStand();

        int IVersionDB.VersionLoaded(int typ, int versionsnr, int fromVersion, decimal calcKmStand) =>
            gpsDB.VersionLoaded(typ, versionsnr, fromVersion, calcKmStand);

        IPPCCManagerVersions IVersionDB.PPCCManage { get { return this.PPCCManage; } }
        #endregion

        string IImportExportDB.ZipPassword
        {
            get
            {
                // Read from the PPCC settings on first access and returned from the field
                // afterwards.
                if (_zipPassword == null)
                {
                    _zipPassword = PPCCManage.Settings.ZIPPassword;
                }

                return _zipPassword;
            }
        }

        string IImportExportDB.FtpDir => _ftpDir;

        /// <summary>
        /// The PPCC manager serves as the file uploader for import and export.
        /// </summary>
        IFileUploader IImportExportDB.FileUploader => PPCCManage;

        #region DortaRia.Common.Geo
        #region DortaRia.Common.Tour

        IPPCCManagerGps IFahrverkGpsDB.PPCCManage { get { return this.PPCCManage; } }
        #endregion
        #endregion

        /// <summary>
        /// The image controller doubles as the image database initializer.
        /// </summary>
        IImageDbInitializer IImportExportDB.ImageDb => imageController;

        public bool IsDisposed => _disposed;

        public void Dispose()
        {
            // Runs only once, so repeated calls do nothing. Afterwards CreateDBConnection throws
            // ObjectDisposedException instead of reopening.
            if (!_disposed)
            {
                CloseDBConnection();
                _disposed = true;
            }
        }
    }
}
