/*
 * Runs the driver login screen. The constructor reads the configured login modes, sets up optional
 * barcode and NFC scanners, then loads the session state, the driver list and the license plate.
 * Typed text is matched on a chain of background tasks that update SelectedDriver and
 * AutoCompleteSuggestions, and CheckLogin waits for that chain before it reads the selected
 * driver. A password login and a recognised scanned code both end in DirectLogin. DirectLogin
 * checks the driver and the device, settles any open session, applies culture and settings, and
 * records the login time and mileage. It then calls eLogDriverSignIn or moves to the next view, so
 * that action and postLoginBroadCast must be assigned before any login succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Compartments;
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.Db;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Fahrer;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Info;
using DortaRia.Core.FVDB.Localize;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.FVDB.ShortMessages;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Forms;
using DortaRia.Core.Forms.MessageNotify;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.Helper;
using DortaRia.Core.Utils.pcControls;
using System.Threading;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    public class LoginViewModel : DortaRiaBaseViewModel, ILoginViewModel
    {
        private readonly IWorkContext _workContext;
        private DriverAuthenticationHelper _driverAuthenticationHelper;
        /// <summary>
        /// LoadDrivers builds this list and it stays null until then. Matching and scanned-code
        /// lookup both read it.
        /// </summary>
        private List<ComboBoxItem<FahrerInfo>>? _drivers;
        /// <summary>
        /// Raw plate read from the DB, or null when no vehicle is active. While it is null,
        /// DirectLogin refuses the login with InvalidGebietOrKennz.
        /// </summary>
        private string? _kennz;
        /// <summary>
        /// Formatted display text behind Kennz, kept apart from the raw plate above.
        /// </summary>
        private string? _kennzLabel;
        private string? _password;
        private LoginResult _loginCommandResult;
        private string? _autoCompleteText;
        private List<ComboBoxItem<FahrerInfo>> _autoCompleteSuggestions;
        private ComboBoxItem<FahrerInfo>? _selectedDriver;
        /// <summary>
        /// Guards only the reassignment of _matching. _matching always holds the last queued match,
        /// so each new match is appended after it and the matches run one at a time in call order.
        /// </summary>
        private readonly object _matchingLock = new object();
        private Task _matching = Task.CompletedTask;

        //Abstract View Model Actions
        public IWorkContext WorkContext => _workContext;
        /// <summary>
        /// Called instead of moving to the next view when an eLog service type is configured. It
        /// starts as null, so the view must assign it.
        /// </summary>
        public Action eLogDriverSignIn { get; set; } = null!;
        /// <summary>
        /// Called at the end of every successful DirectLogin with the driver name and the vehicle
        /// number.
        /// </summary>
        public Action<string, string> postLoginBroadCast { get; set; } = null!;

        public string? AutoCompleteText
        {
            get { return _autoCompleteText; }
            set
            {
                SetProperty(ref _autoCompleteText, value);
                // Matching runs on a background task, so SelectedDriver and
                // AutoCompleteSuggestions change after this setter returns; the matches run one
                // after another in the order typed, and the login waits for them.
                AsyncUpdateAutoCompleteSuggestionsAndSelectedDriver(value);
            }
        }
        public List<ComboBoxItem<FahrerInfo>> AutoCompleteSuggestions
        {
            get { return _autoCompleteSuggestions; }
            set { SetProperty(ref _autoCompleteSuggestions, value); }
        }
        /// <summary>
        /// Matching sets this from a thread-pool task, so its change notification can be raised off
        /// the UI thread. The setter compares by reference and raises nothing when the same item is
        /// assigned again.
        /// </summary>
        public ComboBoxItem<FahrerInfo> SelectedDriver
        {
            get
            {
                return _selectedDriver;
            }

            set
            {
                if (_selectedDriver == value)
                    return;
                _selectedDriver = value;
                RaisePropertyChanged(nameof(SelectedDriver));
            }
        }
        /// <summary>
        /// The lock covers only the chaining; the continuation itself runs later on the default
        /// scheduler. ContinueWith without options runs whatever the previous task's outcome was,
        /// so one faulted match does not stop the ones queued after it.
        /// </summary>
        private void AsyncUpdateAutoCompleteSuggestionsAndSelectedDriver(string searchText)
        {
            lock (_matchingLock)
            _matching = _matching.ContinueWith(_ =>
            {
                searchText ??= "";
                SelectedDriver = _driverAuthenticationHelper.TryToMatchAutoCompleteTextToSingleDriver(searchText, _drivers);
                AutoCompleteSuggestions = _driverAuthenticationHelper.UpdateAutoCompleteSuggestions(searchText, _drivers);
            }, TaskScheduler.Default);
        }
        /// <summary>
        /// Reads the last completed match without waiting for _matching. A selected driver counts
        /// as a whole name. Otherwise, non-empty text with at least one suggestion is partially
        /// valid, and anything else leaves both flags false.
        /// </summary>
        public void InspectDriverText(out bool isWholeName, out bool isPartiallyValid)
        {
            isWholeName = false;
            isPartiallyValid = false;
            if (SelectedDriver != null)
            {
                isWholeName = true;
                return;
            }

            if (string.IsNullOrEmpty(AutoCompleteText))
            {
                //no autoComplete suggestion-not valid.
                return;
            }
            if (AutoCompleteSuggestions is {Count: >= 1})
            {
                // autoComplete-something written, but it doesn't match to full Name  
                isPartiallyValid = true;
                return;
            }
        }
        /// <summary>
        /// Assigning the text queues a new match, so SelectedDriver follows only after that task
        /// runs. With no suggestions nothing changes.
        /// </summary>
        public void SetAutomaticallyFirstDriver()
        {
            if (AutoCompleteSuggestions is {Count: >= 1})
            {
                AutoCompleteText = AutoCompleteSuggestions[0].ToString();
            }
        }

        /// <summary>
        /// The getter returns the formatted label, not the raw plate. The setter raises a
        /// notification even when the value is unchanged.
        /// </summary>
        public string? Kennz
        {
            get
            {
                return _kennzLabel;
            }
            set
            {
                _kennzLabel = value;
                RaisePropertyChanged(nameof(Kennz));
            }
        }
        public string? Password {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                RaisePropertyChanged(nameof(Password));
            }
        }
        public LoginResult LoginCommandResult
        {
            get
            {
                return _loginCommandResult;
            }

            set
            {
                _loginCommandResult = value;
                RaisePropertyChanged(nameof(LoginCommandResult));
            }
        }
        /// <summary>
        /// A new command is built on each read. Its outcome reaches the view only through the
        /// LoginCommandResult notification.
        /// </summary>
        public IMvxCommand LoginCommand
            => new MvxCommandWithWaitDialog(() =>
            {
                LoginCommandResult = CheckLogin();
            });
        public IMvxCommand ReloadDriversCommand
          => new MvxCommand(ReloadDrivers);
        public IMvxCommand ScanBarcodeCommand
            => new MvxCommand(ScanBarcode);
        public bool IsLoginModeUsernameAndPasswordEnabled { get; set; }
        public bool IsScanIconVisible { get; set; }
        public IBarcodeScanner? BarcodeScanner { get; }
        public INfcScanner? NfcScanner { get; }

        /// <summary>
        /// If the work context is not initialized and is not a testbed, the view model disposes
        /// itself, shows the splash screen and returns with its fields unset. When LoginModes is
        /// null, username and password login stays enabled and every scanner stays off.
        /// </summary>
        public LoginViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                if (_workContext?.IsTestbed != true)
                {
                    Dispose();
                    UI.ShowViewModel<ISplashScreenViewModel>();
                    return;
                }
            }
            // Starts as ended. LoadDayStartAndHighestDbDate then replaces it with the stored
            // state, except on a testbed, which keeps it ended.
            _workContext.TagesStartState = SessionStatus.SessIsEnded;
            _autoCompleteSuggestions = new List<ComboBoxItem<FahrerInfo>>();
            var loginModes = _workContext.DB?.svz.LoginModes;
            string loginModesStr = loginModes.HasValue ? loginModes.Value.ToString() : "null";
            Log.Trace($"{nameof(LoginViewModel)} {nameof(LoginModes)}: {loginModesStr}");
            // For example, LoginModes holding only CameraScanner gives password login false, the
            // scan icon shown, and a scanner initialised for camera only.
            IsLoginModeUsernameAndPasswordEnabled = loginModes?.HasFlag(LoginModes.UsernameAndPassword) ?? true;
            bool useCameraScanner = loginModes?.HasFlag(LoginModes.CameraScanner) ?? false;
            bool useBarcodeScanner = loginModes?.HasFlag(LoginModes.LaserScanner) ?? false;
            if (useCameraScanner)
            {
                IsScanIconVisible = true;
            }
            if (useCameraScanner || useBarcodeScanner)
            {
                BarcodeScanner = UI.Resolve<IBarcodeScanner>();
                if (BarcodeScanner != null)
                {
                    BarcodeScanner.Init(useCameraScanner, useBarcodeScanner);
                    // Removing the handler before adding it keeps it attached exactly once.
                    BarcodeScanner.OnNewBarcodeFromLaserScanner -= OnNewBarcodeFromLaserScanner;
                    BarcodeScanner.OnNewBarcodeFromLaserScanner += OnNewBarcodeFromLaserScanner;
                }
            }
            LoadData();
            // LoadData may already have preselected the active driver. Copying its text queues a
            // match, so the suggestions line up with the selection.
            if (SelectedDriver != null)
            {
                AutoCompleteText = SelectedDriver.ToString();
            }
            // Only resolves the NFC scanner; no handler is attached to it here.
            if (loginModes?.HasFlag(LoginModes.NfcScanner) == true)
            {
                NfcScanner = UI.Resolve<INfcScanner>();
            }
        }

        /// <summary>
        /// The helper must exist before LoadDrivers, because with no drivers LoadDrivers clears
        /// AutoCompleteText and that queues a match which uses the helper.
        /// </summary>
        private void LoadData()
        {
            LoadDayStartAndHighestDbDate();
            LoadDrivers();
            LoadLicensePlate();
        }
        /// <summary>
        /// Creates the helper that matching, the password check and the blocked-driver check all
        /// use.
        /// </summary>
        protected virtual void LoadDayStartAndHighestDbDate()
        {
            if (!_workContext.IsTestbed)
            {
                _workContext.TagesStartState = _workContext.DB.Session.getSessionIsStarted();
            }
            _driverAuthenticationHelper = new DriverAuthenticationHelper(_workContext);
        }
        /// <summary>
        /// Each driver becomes a combo item, and the item whose ID equals the active driver ID is
        /// selected. If several IDs match, the last one wins. A driver that is no longer in the
        /// list leaves the earlier selection untouched.
        /// </summary>
        private void LoadDrivers()
        {
            var driverInformation = GetDriverInfos();
            var activeDriverId = FvRegistry.Resolve<ActiveDataInfo>().FahrerID;
            _drivers = new List<ComboBoxItem<FahrerInfo>>();
            foreach (var driver in driverInformation)
            {
                var newDriverItem = new ComboBoxItem<FahrerInfo>
                {
                    Title = driver.Name,
                    Number = driver.Nr,
                    Item = driver
                };
                _drivers.Add(newDriverItem);
                if (activeDriverId == driver.ID)
                {
                    SelectedDriver = newDriverItem;
                }
            }

            // With no drivers, the selection and text are cleared and the message box is shown
            // from a thread-pool task rather than inline.
            if (_drivers.Count == 0)
            {
                SelectedDriver = null;
                AutoCompleteText = "";
                _ = Task.Run(() =>
                  {
                      FVMsgBox.ShowMsg(TextMsgNg.Login_NoDrivers, TextMsgNg.Login_NoDrivers_Title, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                  });
            }
        }
        protected virtual List<FahrerInfo> GetDriverInfos()
        {
            return _workContext.DB.Driver.GetLogins();
        }
        protected virtual void LoadLicensePlate()
        {
            _kennz = _workContext.DB.Vehicle.getActiveKennzeichen(true);
            // A plate such as "AB 123" is formatted through LabelFahrzeugKennzeichen, while a null
            // plate shows DefaultValues.Unknown.
            Kennz = _kennz == null ? DefaultValues.Unknown : string.Format(TextMsgNg.LabelFahrzeugKennzeichen, _kennz);
        }

        protected virtual LoginResult CheckLogin()
        {
            // A configuration error only shows a message; the login continues.
            if (_workContext.DB.PPCCManage.ConfigError)
            {
                FVMsgBox.ShowMsg(_workContext.StatusBar, MessageID.PPCCError);
            }
            DeviceServerInfoCheck.PerformCheck(false);
            CompartmentDb.CheckLadungExternalTransfer();
            // Blocks until the latest queued match has finished, so SelectedDriver reflects the
            // last typed text. Unlike Wait, WaitAny does not rethrow when that task faulted.
            Task.WaitAny(_matching);
            var selectedDriver = SelectedDriver?.Item;
            if (selectedDriver == null)
            {
                _workContext.StatusBar.SetStatusText(TextMsgNg.BenutzerWahlen);
                return LoginResult.InvalidDriver;
            }
            var result = _driverAuthenticationHelper.CheckPassword(selectedDriver, Password);
            // Only InvalidPassword stops the login here; every other result from CheckPassword
            // goes on to DirectLogin.
            if (result != LoginResult.InvalidPassword)
            {
                return DirectLogin(selectedDriver);
            }
            return result;
        }
        /// <summary>
        /// Also reached straight from a scanned code, which skips the password check. The checks
        /// run in order: blocked driver, then area and plate, then session. Each failure returns
        /// before the active driver ID is changed.
        /// </summary>
        private LoginResult DirectLogin(FahrerInfo fahrer)
        {
            var driverCheck = _driverAuthenticationHelper.CheckDriverBlocked(fahrer, true);
            if (driverCheck != LoginResult.Ok)
            {
                return driverCheck;
            }
            _workContext.DB.dbVerkauf.StorniereAbgebrocheneVerkaeufe();
            KfzDeviceInfo kfzDeviceInfo = FvRegistry.Resolve<KfzDeviceInfo>();
            // Both an area ID above zero and a known raw plate are required.
            if (kfzDeviceInfo.GebietID > 0 && _kennz != null)
            {
                _workContext.StatusBar.SetStatusText(TextMsgNg.DatenstandWirdInitialisiert);
            }
            else
            {
                _workContext.StatusBar.SetStatusText(TextMsgNg.GeratNichtAuthorisiert);
                return LoginResult.InvalidGebietOrKennz;
            }

            var currentFahrer = FvRegistry.Resolve<ActiveDataInfo>();

            if (IsSessionOpen(_workContext.TagesStartState))
            {
                int currentSessId = _workContext.DB.GetSessID();
                int deviceSessStart = _workContext.DB.Session.GetDeviceStartSessId();
                Log.Trace($"State of currently open session {currentSessId}: {_workContext.TagesStartState}");
                // Example: an open session with ID 5 while the device's start session is 7 is
                // closed so login resumes with the newer ID. If closing fails, the state is forced
                // to ended and login goes on.
                if (currentSessId < deviceSessStart)
                {
                    Log.Trace($"Current sessId is {currentSessId} but tDevice.sessStart is {deviceSessStart} -> auto-closing current session so that we will resume with the correct session id");
                    if (!_workContext.CloseSession())
                    {
                        Log.Trace($"Closing current session failed. Resuming with new session nevertheless.");
                        _workContext.TagesStartState = SessionStatus.SessIsEnded;
                    }
                }
                else if (currentFahrer.FahrerID != fahrer.ID)
                {
                    if (!_workContext.CloseSession())
                    {
                        return LoginResult.OtherDriverLoggedIn;
                    }
                }
            }

            // The active driver is switched only after every session check has passed.
            currentFahrer.FahrerID = fahrer.ID;

            _workContext.StatusBar.SetStatusText(TextMsgNg.EinstellungenLaden);
            // The culture is computed twice because regenerating the SVZ entries can change
            // LanguageSetting, which has the highest priority. If the second result differs, the
            // entries are regenerated once more with the new culture.
            var guiCulture = GetGuiCulture(fahrer);
            var localizeDatabase = UpdateSvzWithDriverAndCulture(guiCulture);
            var guiCultureUpdate = GetGuiCulture(fahrer);
            if (guiCulture != guiCultureUpdate)
            {
                guiCulture = guiCultureUpdate;
                localizeDatabase = UpdateSvzWithDriverAndCulture(guiCulture);
            }
            _workContext.NormalCultureInfo = guiCulture;
            _workContext.ViewManager.SetGuiCultureInfo(guiCulture, localizeDatabase);

            ShowBelegBereichWarning();

            var shortMessageDb = new ShortMessageDB();
            if (shortMessageDb.ShortMessageExists())
            {
                FvRegistry.Resolve<IShortmessageShow>().NewMessagesAvailable();
            }

            bool enterInformationAtSessionstart = _workContext.DB.svz.NeedToEnterInformationAtSessionStart();
            _workContext.DB.PPCCManage.SetUserLoggedIn(true);
            // Time and mileage are recorded here only when the session is already started, or when
            // no input is required at session start. Otherwise the session-start input supplies
            // them later.
            if (_workContext.TagesStartState == SessionStatus.SessIsStarted
                || _workContext.TagesStartState == SessionStatus.SessIsBeginFound
                || enterInformationAtSessionstart == false)
            {
                DateTime loginDateTime = DateTime.Now;
                _workContext.StatusBar.SetStatusText(TextMsgNg.ProgrammStart);
                // With no input required and no session begun, a begin entry is saved with zero
                // amounts so the session counts as begun from this login.
                if (enterInformationAtSessionstart == false
                    && _workContext.TagesStartState != SessionStatus.SessIsStarted
                    && _workContext.TagesStartState != SessionStatus.SessIsBeginFound)
                {
                    _workContext.DB.SaveLoginData(SessionStatus.SessIsBeginFound, 0.0m, loginDateTime, null,0.0m , null, null);
                }

                _workContext.LoginDateTime = loginDateTime;
                if (!_workContext.DB.svz.EnforceMileageEntry)
                {
                    FvMileage.GetMileageForLoginOrLogout(a =>
                    {
                        _workContext.LoginMileage = a;
                    }, null, _workContext);
                }
                else
                {
                    // When mileage entry is enforced, -1 is stored instead of a fetched value.
                    _workContext.LoginMileage = -1;
                }
            }
            _workContext.TrailerState.CheckCurrentAttachedTrailerStates(false);

            if (_workContext.DB.svz.eLogServiceType != EldyxLogServiceType.None)
            {
                eLogDriverSignIn();
            }
            else
            {
                // Navigation is fire-and-forget, so Ok and the broadcast below follow without
                // waiting for it.
                _ = UI.ShowNextViewModel(this);
            }
            postLoginBroadCast(fahrer.Name, kfzDeviceInfo.VehicleNo);
            return LoginResult.Ok;
        }
        private LocalizeDB UpdateSvzWithDriverAndCulture(string guiCulture)
        {
            // Builds a fresh localization for the given culture and regenerates the SVZ entries
            // through it, returning it for SetGuiCultureInfo.
            var localizeDatabase = new LocalizeDB(guiCulture) { LocalizeEachTableOnlyOnce = true };
            _workContext.DB.SvzDb.GenerateSVZEntries(null, false, localizeDatabase);
            return localizeDatabase;
        }
        /// <summary>
        /// Priority: the configured LanguageSetting, then the driver's own culture, then
        /// LocalizeDB.DefaultCulture when both are empty.
        /// </summary>
        private string GetGuiCulture(FVDB.Fahrer.FahrerInfo driver)
        {
            var guiCulture = LocalizeDB.DefaultCulture;
            if (!string.IsNullOrEmpty(_workContext.DB.svz.LanguageSetting))
            {
                guiCulture = _workContext.DB.svz.LanguageSetting;
            }
            else if (!string.IsNullOrEmpty(driver.CultureInfo))
            {
                guiCulture = driver.CultureInfo;
            }
            return guiCulture;
        }
        /// <summary>
        /// Four states count as open, started or begin-found either current or "once". Every other
        /// state is treated as closed.
        /// </summary>
        private static bool IsSessionOpen(SessionStatus currentState)
        {
            var sessionIsOpen = false;
            switch (currentState)
            {
                case SessionStatus.SessIsStarted:
                case SessionStatus.SessIsBeginFound:
                case SessionStatus.SessOnceStarted:
                case SessionStatus.SessOnceBeginFound:
                    sessionIsOpen = true;
                    break;
            }
            return sessionIsOpen;
        }
        /// <summary>
        /// Stops at the first company for which showBelegNrWarning returns true.
        /// </summary>
        private void ShowBelegBereichWarning()
        {
            //Beleg aus den ersten besuchten (eindeutigen) Firmen empfangen
            foreach (Firma firma in FvRegistry.Resolve<FirmenListe>().Firmen.Values)
            {
                if (_workContext.DB.showBelegNrWarning(firma))
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Runs on a new thread so the confirmation dialog does not block the caller. After a
        /// successful import the list is rebuilt, the selection cleared, and the current text
        /// matched again against the new list.
        /// </summary>
        protected virtual void ReloadDrivers()
        {
            var thread = new Thread(() =>
            {
                if (FVMsgBox.ShowMsg(_workContext.StatusBar, MessageID.reloadDriver) == Core.ViewContracts.Dialogs.DialogResult.Yes)
                {
                    if (_workContext.DB.dbImport.LoadFahrer())
                    {
                        LoadDrivers();
                        SelectedDriver = null;
                        AsyncUpdateAutoCompleteSuggestionsAndSelectedDriver(AutoCompleteText);
                    }
                }
            });
            thread.Start();
        }

        /// <summary>
        /// async void, so a failure inside the scan is not observed by the command. A missing
        /// scanner or an empty result does nothing.
        /// </summary>
        private async void ScanBarcode()
        {
            if (BarcodeScanner is null)
            {
                return;
            }

            var result = await BarcodeScanner.ScanCode(true, true);
            if (!string.IsNullOrEmpty(result))
            {
                ProcessScannedCode(result);
            }
        }

        /// <summary>
        /// A code maps to a driver ID in the DB, and that driver must also be in the loaded list.
        /// On a hit it logs in directly without a password, discarding the LoginResult. A code
        /// found in the DB but missing from the list does nothing at all, with no alert.
        /// </summary>
        private void ProcessScannedCode(string result, string codeType = null)
        {
            if (_workContext.DB.Driver.SearchFahrerBarcode(result, out var driverId))
            {
                var driver = _drivers?.FirstOrDefault(d => d.Item.ID == driverId);
                if (driver != null)
                {
                    SelectedDriver = driver;
                    var soundsPlayer = UI.Resolve<ISoundsPlayer>();
                    soundsPlayer.PlayNotificationSound();
                    DirectLogin(driver.Item);
                }
            }
            else
            {
                // codeType defaults to the barcode label, so only NFC callers change the wording
                // of the status text.
                codeType = codeType ?? TextMsgNg.CodeType_Barcode;
                _workContext.StatusBar.SetStatusText(string.Format(TextMsgNg.ScannedCode_result_incorrectData, codeType));
                var soundsPlayer = UI.Resolve<ISoundsPlayer>();
                soundsPlayer.PlayAlertSoundWithVibration();
            }
        }

        /// <summary>
        /// Detaches the laser handler before disposing the scanner, so no scan arrives on a
        /// disposed view model.
        /// </summary>
        public override void Dispose()
        {
            if (BarcodeScanner != null)
            {
                BarcodeScanner.OnNewBarcodeFromLaserScanner -= OnNewBarcodeFromLaserScanner;
                BarcodeScanner.Dispose();
            }
            base.Dispose();
        }
        /// <summary>
        /// Passes the NFC code type so a failed lookup names an NFC tag in the status text.
        /// </summary>
        public void ProcessNfcTagScan(object sender, NfcTagScannedEventArgs args)
        {
            string nfcData = args.GetNfcData();
            ProcessScannedCode(nfcData, TextMsgNg.CodeType_NfcTag);
        }

        private void OnNewBarcodeFromLaserScanner(string scannedCode)
        {
            if (string.IsNullOrEmpty(scannedCode))
            {
                return;
            }
            ProcessScannedCode(scannedCode);

            // Removes only the last occurrence of the scanned text from each field. For example,
            // text "Mei12345" with code "12345" becomes "Mei". Changing AutoCompleteText also
            // queues a new match.
            var autoCompleteSubstringIndex = AutoCompleteText?.LastIndexOf(scannedCode);
            // The index is a nullable int, so a null field compares false and is skipped.
            if (autoCompleteSubstringIndex >= 0)
            {
                AutoCompleteText = AutoCompleteText.Remove(autoCompleteSubstringIndex.Value, scannedCode.Length);
            }
            var passwordSubstringIndex = Password?.LastIndexOf(scannedCode);
            if (passwordSubstringIndex >= 0)
            {
                Password = Password.Remove(passwordSubstringIndex.Value, scannedCode.Length);
            }
        }

        public void ProcessBarcode(string barcode)
        {
            ProcessScannedCode(barcode, TextMsgNg.CodeType_Barcode);
        }
    }
}
