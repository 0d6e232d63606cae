/*
 * Lets a supervisor prove their identity before something is allowed, in one of three ways:
 * picking a driver by name and entering a password, scanning a barcode with the camera or laser
 * scanner, or scanning an NFC tag. Every path ends in CheckDriver. CheckDriver sets Result only
 * when the driver is not blocked, then closes the dialog through CloseDialog. If Result is still
 * null at that point, it shows ErrorMessageWhenNotAuthorized. The candidate list is loaded once in
 * the constructor, and the scan paths and the autocomplete both search it. Dispose detaches the
 * laser-scanner handler and releases the scanner.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Fahrer;
using DortaRia.Core.Forms;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.Helper;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewModels.Dialogs;

public class SupervisorAuthorizationDialogViewModel : MvxViewModel, ISupervisorAuthorizationDialogViewModel
{
    private string _message;

    public string Message
    {
        get => _message;
        set
        {
            _message = value;
            RaisePropertyChanged(nameof(Message));
        }
    }

    private string _errorMessageWhenNotAuthorized;

    public string ErrorMessageWhenNotAuthorized
    {
        get => _errorMessageWhenNotAuthorized;
        set
        {
            _errorMessageWhenNotAuthorized = value;
            RaisePropertyChanged(nameof(ErrorMessageWhenNotAuthorized));
        }
    }

    private string _autoCompleteText;

    public string AutoCompleteText
    {
        get => _autoCompleteText;
        set
        {
            _autoCompleteText = value;
            RaisePropertyChanged(nameof(AutoCompleteText));
            // Each keystroke starts a new background match against the cached driver list, so
            // SelectedDriver and AutoCompleteSuggestions are updated after the setter returns, not
            // inside it.
            UpdateSuggestionsAndSelectedDriver(value);
        }
    }


    private List<ComboBoxItem<FahrerInfo>> _autoCompleteSuggestions;

    public List<ComboBoxItem<FahrerInfo>> AutoCompleteSuggestions
    {
        get => _autoCompleteSuggestions;
        set
        {
            _autoCompleteSuggestions = value;
            RaisePropertyChanged(nameof(AutoCompleteSuggestions));
        }
    }

    private ComboBoxItem<FahrerInfo> _selectedDriver;

    public ComboBoxItem<FahrerInfo> SelectedDriver
    {
        get => _selectedDriver;
        set
        {
            _selectedDriver = value;
            RaisePropertyChanged(nameof(SelectedDriver));
        }
    }

    private string _password;

    public string Password
    {
        get => _password;
        set
        {
            _password = value;
            RaisePropertyChanged(nameof(Password));
        }
    }

    /// <summary>
    /// Null until CheckDriver accepts a driver that is not blocked; callers read it after
    /// CloseDialog to learn who authorized.
    /// </summary>
    public FahrerInfo Result { get; private set; }
    public IBarcodeScanner BarcodeScanner { get; }
    public INfcScanner NfcScanner { get; }
    public bool BarcodeScanningEnabled { get; }

    private IWorkContext _workContext;
    /// <summary>
    /// Only logins whose Roles include DriverRoles.Fahrer, wrapped with name as Title and Nr as
    /// Number; scans and autocomplete both search this list.
    /// </summary>
    private List<ComboBoxItem<FahrerInfo>> _drivers;
    private DriverAuthenticationHelper _driverAuthenticationHelper;

    /// <summary>
    /// A new command object is built on every property read.
    /// </summary>
    public IMvxCommand ScanBarcodeCommand => new MvxCommandWithWaitDialog(ScanBarcode);
    public IMvxCommand OkCommand => new MvxCommandWithWaitDialog(CheckCredentials);
    public IMvxCommand CancelCommand => new MvxCommandWithWaitDialog(Cancel);

    public Action CloseDialog { get; set; }

    public SupervisorAuthorizationDialogViewModel()
    {
        // Without an initialized work context the constructor stops here, so the helper, the
        // driver list and both scanners stay unset.
        if (!UI.IsWorkContextInitialized(out _workContext))
        {
            return;
        }
        _driverAuthenticationHelper = new DriverAuthenticationHelper(_workContext);
        _drivers = _workContext.DB.Driver
            .GetLogins()
            .Where(d => d.Roles.HasFlag(DriverRoles.Fahrer))
            .Select(d => new ComboBoxItem<FahrerInfo>{ Title = d.Name, Number = d.Nr, Item = d })
            .ToList();
        BarcodeScanningEnabled = _workContext.DB.svz.IsBarcodeScanningAvailable;
        if (BarcodeScanningEnabled)
        {
            BarcodeScanner = UI.Resolve<IBarcodeScanner>();
            if (BarcodeScanner != null)
            {
                BarcodeScanner.Init(useOpenCVDetector: true, useZxing: true);
                // Removing before adding means this instance's handler is attached to the resolved
                // scanner at most once.
                BarcodeScanner.OnNewBarcodeFromLaserScanner -= ProcessScannedCode;
                BarcodeScanner.OnNewBarcodeFromLaserScanner += ProcessScannedCode;
            }
        }
        NfcScanner = UI.Resolve<INfcScanner>();
    }

    /// <summary>
    /// Has the event-handler signature so it can be attached to an NFC tag-scanned event; the tag's
    /// data goes through the same lookup as a barcode, labelled as an NFC tag in the status
    /// message.
    /// </summary>
    public void ProcessNfcTagScan(object sender, NfcTagScannedEventArgs args)
    {
        ProcessScannedCode(args.GetNfcData(), TextMsgNg.CodeType_NfcTag);
    }

    public void Dispose()
    {
        if (BarcodeScanner != null)
        {
            BarcodeScanner.OnNewBarcodeFromLaserScanner -= ProcessScannedCode;
            BarcodeScanner.Dispose();
        }
    }

    private void Cancel()
    {
        CloseDialog?.Invoke();
    }

    /// <summary>
    /// Async void because it runs from a command; an empty or null scan result is ignored by
    /// ProcessScannedCode.
    /// </summary>
    private async void ScanBarcode()
    {
        if (BarcodeScanner is null) return;
        string code = await BarcodeScanner.ScanCode();
        ProcessScannedCode(code, TextMsgNg.CodeType_Barcode);
    }

    /// <summary>
    /// Single-argument overload matching the laser scanner's event, which always reports the code
    /// as a barcode.
    /// </summary>
    private void ProcessScannedCode(string code)
    {
        ProcessScannedCode(code, TextMsgNg.CodeType_Barcode);
    }

    private void ProcessScannedCode(string code, string codeType)
    {
        if (string.IsNullOrEmpty(code)) return;
        // A code that resolves to a driver ID but to no one in the role-filtered list falls
        // through without a message or closing the dialog. A code that does not resolve at all
        // shows the status text with the code type and plays the alert.
        if (_workContext.DB.Driver.SearchFahrerBarcode(code, out int driverId))
        {
            ComboBoxItem<FahrerInfo> driver = _drivers.FirstOrDefault(d => d.Item.ID == driverId);
            if (driver is not null)
            {
                CheckDriver(driver.Item);
                return;
            }
        }
        else
        {
            _workContext.StatusBar.SetStatusText(string.Format(TextMsgNg.ScannedCode_result_incorrectData, codeType));
            UI.Resolve<ISoundsPlayer>().PlayAlertSoundWithVibration();
        }
    }

    /// <summary>
    /// A missing selection or a failed password check leaves the dialog open with no feedback here.
    /// Only DriverAuthenticationCheckResult.Success continues on to the blocked check.
    /// </summary>
    private void CheckCredentials()
    {
        FahrerInfo driver = SelectedDriver?.Item;
        if (driver is not null)
        {
            var authResult = _driverAuthenticationHelper.CheckPassword(driver, Password);
            if (authResult == DriverAuthenticationCheckResult.Success)
            {
                CheckDriver(driver);
            }
        }
    }

    private void CheckDriver(FahrerInfo driver)
    {
        if (_driverAuthenticationHelper.CheckDriverBlocked(driver) == DriverAuthenticationCheckResult.Success)
        {
            Result = driver;
        }
        // The dialog closes whether or not the driver passed, so the error box appears after the
        // dialog is gone.
        CloseDialog?.Invoke();
        if (Result is null)
        {
            FVMsgBox.ShowMsg(
                ErrorMessageWhenNotAuthorized,
                TextMsgNg.SupervisorAuthorization_ErrorDriverNotAuthorized_Title,
                MessageBoxButtons.OK,
                MessageBoxDefaultButton.Button1);
        }
    }

    private void UpdateSuggestionsAndSelectedDriver(string searchText)
    {
        // Run as task to prevent UI lagging
        Task.Run(() =>
        {
            // When the helper returns a driver, the existing suggestions are kept; they are
            // recomputed only when no driver is matched.
            SelectedDriver = _driverAuthenticationHelper.TryToMatchAutoCompleteTextToSingleDriver(searchText, _drivers);
            if (SelectedDriver is not null) return;
            AutoCompleteSuggestions = _driverAuthenticationHelper.UpdateAutoCompleteSuggestions(searchText, _drivers);
        });
    }
}
