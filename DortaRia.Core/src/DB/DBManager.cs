using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Dialogs;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Forms.MessageNotify;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewModels.Dialogs;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;

namespace DortaRia.Core.DB
{
    /// <summary>
    /// Sets the app database up at start: creates the file when it is missing and every table of
    /// the table definitions that it lacks.
    /// </summary>
    public class DBManager
    {
        private readonly FahrverkDB _db;

        public DBManager(FahrverkDB db)
        {
            _db = db;
        }

        /// <summary>
        /// True when the database file exists; with create a missing file is created. The image
        /// database is then set up by its initializer.
        /// </summary>
        public static bool DBExists(string dbPath, string password, bool create, IImageDbInitializer initializer = null)
        {
            if (File.Exists(dbPath))
                return true;
            if (!create)
                return false;
            var dir = Path.GetDirectoryName(dbPath);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            DbMaintenance.CreateDatabase(dbPath, password);
            return File.Exists(dbPath);
        }

        /// <summary>
        /// Opens the database, adding the tables it lacks. A missing database is loaded from the
        /// server: the device is registered first when the PPCC has no device id yet, then the
        /// database is made once the PPCC has downloaded the device's data, and that data is
        /// installed. dataWasLoaded is true when data was installed now, so its settings have to
        /// reach the PPCC.
        /// </summary>
        public bool StartupDB(out bool dataWasLoaded)
        {
            dataWasLoaded = false;
            try
            {
                bool existed = DBExists(_db.dbLagerverkPath, null, false);
                if (!existed)
                    WaitForServerData();
                if (!existed && !DBExists(_db.dbLagerverkPath, null, true))
                {
                    ProgramStartErrorCodesSet("database file could not be created");
                    return false;
                }

                if (!_db.CreateDBConnection() && _db.LastConnectionException != null)
                    return false;

                FvRegistry.Register<IDBManager>(_db);
                CreateMissingTables(_db.GetDBConnection());
                if (!existed)
                {
                    var importView = UI.Resolve<IImportStatusDialog>();
                    var imported = 0;
                    importView.RunWhileShowingDialog(() => imported = _db.dbImport.ImportUpdates(importView));
                    dataWasLoaded = imported > 0;
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e);
                ProgramStartErrorCodesSet(e.Message);
                return false;
            }
        }

        /// <summary>
        /// A device not registered yet is registered as the vehicle picked in the device selection;
        /// then the PPCC is asked for the device's data and waited for.
        /// </summary>
        private void WaitForServerData()
        {
            var ppcc = _db.PPCCManage;
            if (ppcc.GetStartUpStatus()?.deviceIDOK != true)
            {
                DeviceSelectionViewModel.CloseView = new AutoResetEvent(false);
                DeviceSelectionViewModel.Init(_db);
                UI.ShowViewModel<IDeviceSelectionViewModel>();
                DeviceSelectionViewModel.CloseView.WaitOne();
            }

            new WaitForDataHelper(ppcc, DataTyp.Devicedaten, UpdateChoice.FilesUseStatus)
                .WaitForUpdate(() => ppcc.InitializeDataVersions(), status => Log.Event("InitialData", "status", ((DeviceUpdateTask)status).ToString()));
        }

        private static void ProgramStartErrorCodesSet(string detail) =>
            Utils.ProgramStartErrorCodes.SetCurrentIfNull(Utils.ProgramStartErrorCodes.DatabaseNotInitialized(detail));

        /// <summary>Creates each table of <see cref="DBTables"/> the database does not have yet.</summary>
        public static void CreateMissingTables(IDbConnection conn)
        {
            using (var cmd = conn.CreateCommand())
            {
                foreach (DBTables table in Enum.GetValues(typeof(DBTables)))
                {
                    if (table == DBTables.NotInit || DBHelper.GetColumnEnumType(table) == null)
                        continue;
                    if (!DBUtils.DBTableExists(cmd, table))
                        DBManageTable.CreateTable(cmd, table, null);
                }
            }
        }
    }

    /// <summary>One table column to check (table and column name).</summary>
    public class CheckColumn
    {
        public CheckColumn(DBTables table, Enum column)
        {
            this.table = table;
            this.column = column;
        }

        public DBTables table { get; }
        public Enum column { get; }
    }

    /// <summary>One entry of the staff information (tPersonalInfo).</summary>
    public class PersInfo
    {
        public string title { get; set; }
        public string info { get; set; }
    }

    /// <summary>The VAT rates of the device settings (MwSt1 … MwSt9).</summary>
    public class DbVariables
    {
        public decimal[] MwSt { get; private set; } = new decimal[0];

        public void SetMwSt(decimal[] mwSt) => MwSt = mwSt ?? new decimal[0];

        /// <summary>Rate of the VAT group (1 … 9), 0 for an unknown group.</summary>
        public decimal GetMwSt(int group) => group >= 1 && group <= MwSt.Length ? MwSt[group - 1] : 0m;
    }

    /// <summary>What the last data updates from the server brought in.</summary>
    public class UpdateInformations
    {
        private readonly List<VersionTyp> _updated = new List<VersionTyp>();

        public void Add(VersionTyp typ)
        {
            lock (_updated)
                _updated.Add(typ);
        }

        /// <summary>The updated data types since the last call.</summary>
        public List<VersionTyp> TakeAll()
        {
            lock (_updated)
            {
                var list = new List<VersionTyp>(_updated);
                _updated.Clear();
                return list;
            }
        }
    }

    /// <summary>
    /// Hands the data the device changed on to the server: a change marks data to send, the send
    /// calls raise <see cref="SendRequested"/> for the export; updates received from the server
    /// mark new data to import.
    /// </summary>
    public class DataSender : IDataSender
    {
        private readonly FahrverkDB _db;
        private readonly List<BreakTourModeDelegate> _tourBreaks = new List<BreakTourModeDelegate>();
        private ITourInfoStart _tourRefresh;
        private bool _dataChanged;
        private bool _newData;
        private int _autoImportBlocks;
        private bool _checkExternalTransfer;

        public DataSender(FahrverkDB db)
        {
            _db = db;
        }

        /// <summary>Raised with true for a manual send, false for an automatic one.</summary>
        public event Action<bool> SendRequested;

        public bool LastTransferOK { get; private set; } = true;

        public bool AutoImportAllowed => _autoImportBlocks <= 0;

        public void RegisterToUpdateReceivedEvent()
        {
            if (_db.PPCCManage == null)
                return;
            _db.PPCCManage.GetEventHandle<EventUpdate>().Received += (sender, e) =>
            {
                if (e?.PpccEvent != null && e.PpccEvent.Ended)
                {
                    LastTransferOK = !e.PpccEvent.Error;
                    _newData |= LastTransferOK;
                }
            };
        }

        public void DataHasChanged() => _dataChanged = true;

        public bool NewDataFromSwitch() => _newData;

        /// <summary>Imports new data when allowed and no open tour mode stops it; the tour list is refreshed.</summary>
        public void AutoRefreshAndImport(bool playNotificationSound = true)
        {
            if (!_newData || !AutoImportAllowed)
                return;
            CheckBreakFlow();
            if (!_newData)
                return;
            _newData = false;
            if (playNotificationSound)
                FvRegistry.Resolve<IShortmessageShow>()?.NewMessagesAvailable();
            _tourRefresh?.NewDataRefresh();
        }

        /// <summary>A registered tour mode that answers true keeps new data from being imported now.</summary>
        public void CheckBreakFlow()
        {
            foreach (var tourBreak in _tourBreaks.ToArray())
            {
                if (tourBreak())
                {
                    _newData = false;
                    return;
                }
            }
        }

        public void AutoImportEnabled(string callerMemberName = "", string sourceFilePath = "")
        {
            if (_autoImportBlocks > 0)
                _autoImportBlocks--;
        }

        public void AutoImportDisabled() => _autoImportBlocks++;

        public void SendDataIfAvailable()
        {
            if (_dataChanged)
                Send(false);
        }

        public void SendDataOnly() => Send(false);

        public void SendDataManuell() => Send(true);

        private void Send(bool manual)
        {
            _dataChanged = false;
            SendRequested?.Invoke(manual);
        }

        public void RefeshNewTourBreak(BreakTourModeDelegate newDelegate)
        {
            if (newDelegate != null && !_tourBreaks.Contains(newDelegate))
                _tourBreaks.Add(newDelegate);
        }

        public void RemoveTourBreak(BreakTourModeDelegate oldDelegate) => _tourBreaks.Remove(oldDelegate);

        public void SetNewTourRefresh(ITourInfoStart newRefresh) => _tourRefresh = newRefresh;

        public void CheckExternalTransfer()
        {
            if (_checkExternalTransfer)
                SendDataIfAvailable();
        }

        public void CheckExternalTransferEnabled() => _checkExternalTransfer = true;

        public void CheckExternalTransferDisabled() => _checkExternalTransfer = false;
    }
}

namespace DortaRia.Core.Forms.MessageNotify
{
    /// <summary>Tells the screens that new short messages are there.</summary>
    public class MessageNotifier : IShortmessageShow
    {
        public event Action MessagesAvailable;
        public event Action ShowRequested;

        public void ShowMessages() => ShowRequested?.Invoke();

        public void NewMessagesAvailable()
        {
            if (UI.TryResolve(out ViewContracts.ViewableAppStates appStates))
                appStates.UnreadMessagesAvailable = true;
            MessagesAvailable?.Invoke();
        }
    }
}
