/*
 * Builds one combobox of the paired Bluetooth devices reported by the PPCC manager and preselects
 * the device whose address matches the printer address in the settings. Camera and laser barcodes,
 * arriving through the scanner event or the Scan button, and NFC tags through ProcessNfcTagScan,
 * all end in ProcessScannedCode. That method normalizes the MAC address and pairs an unknown
 * device on a background task. SaveCommand can run only once a device is selected. Dispose
 * unsubscribes from the laser event and disposes the scanner, so scans stop reaching the dialog
 * after it is closed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Mobile.Ppcc.Core.Bluetooth;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Bluetooth;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Chooses the Bluetooth printer: one of the paired devices the PPCC service reports, or a printer
/// whose MAC address is scanned (barcode or NFC), which is then paired. Save stores the address as
/// the printer's address in the PPCC settings.
/// </summary>
public class SelectBluetoothPrinterDialogViewModel : DortaRiaBaseViewModel, ISelectBluetoothPrinterDialogViewModel
{
    /// <summary>
    /// Timeout for a pairing request: 30 seconds.
    /// </summary>
    private const int PairingTimeoutMs = 30000;
    /// <summary>
    /// PIN sent with every pairing request.
    /// </summary>
    private const string DefaultPin = "0000";

    private readonly IWorkContext _workContext;
    private BluetoothBondDevice _selectedDevice;
    private string _status;
    private bool _scanningEnabled = true;

    public EditableDataFieldList PrinterSelectionFields { get; } = new EditableDataFieldList();

    public string Status
    {
        get => _status;
        private set
        {
            _status = value;
            // Status is also set from the pairing task, so the notification is moved to the UI
            // thread.
            UI.RunOnUiThread(() => RaisePropertyChanged(nameof(Status)));
        }
    }

    /// <summary>
    /// Holds the ID returned by the last pairing request; null until a pairing starts.
    /// </summary>
    public int? CurrentTaskId { get; private set; }

    public bool ScanningEnabled
    {
        get => _scanningEnabled;
        private set => SetProperty(ref _scanningEnabled, value);
    }

    public IBarcodeScanner BarcodeScanner { get; }

    public INfcScanner NfcScanner { get; }

    public IMvxCommand ScanButtonClickedCommand => new MvxCommand(async () =>
    {
        if (BarcodeScanner != null)
        {
            // A camera scan result goes the same way as a laser scan.
            ProcessScannedCode(await BarcodeScanner.ScanCode());
        }
    });

    /// <summary>
    /// Address is compared as a number elsewhere, so this is true whenever a device is selected.
    /// Raising SaveCommand makes the view fetch a new command whose can-execute reflects the
    /// current device.
    /// </summary>
    public IMvxCommand SaveCommand => new MvxCommand(Save, () => _selectedDevice?.Address != null);

    public IMvxCommand CancelCommand => new MvxCommand(() => CloseDialog?.Invoke());

    public Action OnCompleteAction { get; set; }

    public Action CloseDialog { get; set; }

    public SelectBluetoothPrinterDialogViewModel()
    {
        UI.IsWorkContextInitialized(out _workContext);
        // Scanners are resolved only outside the testbed. Without them, only the combobox and NFC
        // events passed in from outside can select a device.
        if (_workContext?.IsTestbed == false)
        {
            BarcodeScanner = UI.TryResolve<IBarcodeScanner>(out var scanner) ? scanner : null;
            // Both camera and laser scanning are enabled.
            BarcodeScanner?.Init(enableCameraScanner: true, enableLaserScanner: true);
            if (BarcodeScanner != null)
            {
                // Laser results arrive as events rather than through the Scan button.
                BarcodeScanner.OnNewBarcodeFromLaserScanner += ProcessScannedCode;
            }
            NfcScanner = UI.TryResolve<INfcScanner>(out var nfc) ? nfc : null;
        }

        var ppcc = _workContext.DB.PPCCManage;
        // A null device list becomes an empty array, so the combobox starts empty.
        var devices = ppcc.GetBluetoothDevices()?.ToArray() ?? new BluetoothBondDevice[0];
        var currentAddress = ppcc.GetBluetoothAddress(SerialPortDevice.Printer, BluetoothAddressOrigin.Settings);
        // With no match, nothing is preselected and Save stays disabled.
        _selectedDevice = devices.FirstOrDefault(d => d.Address == currentAddress);

        // A scanned printer is picked with its status, which the field then shows.
        PrinterSelectionFields.Add(new EditableDataFieldSettingsBtCombobox(this, nameof(Status),
            () => _selectedDevice?.Name, value =>
            {
                // Devices are matched by name, so when two paired devices share a name the first
                // one wins.
                _selectedDevice = devices.FirstOrDefault(d => d.Name == value as string);
                RaisePropertyChanged(nameof(SaveCommand));
            })
        {
            Title = TextMsgNg.SelectBluetoothPrinterDialog_Title,
            ComboboxValues = devices.Select(d => (object)d.Name).ToArray(),
            IsBtConnection = true,
            Editable = true
        });
    }

    /// <summary>
    /// The NFC payload takes the same path as a barcode.
    /// </summary>
    public void ProcessNfcTagScan(object sender, NfcTagScannedEventArgs args) => ProcessScannedCode(args.GetNfcData());

    /// <summary>
    /// The code holds the printer's MAC address, with or without separators (00:11:22:AA:BB:CC or
    /// 001122AABBCC). A known device is selected; an unknown one is paired first.
    /// </summary>
    private void ProcessScannedCode(string code)
    {
        if (string.IsNullOrWhiteSpace(code))
        {
            return;
        }

        // Only hex digits are kept, so separators drop out: for example, "00:11:22:AA:BB:CC"
        // becomes "001122AABBCC".
        string hex = new string(code.Where(Uri.IsHexDigit).ToArray());
        // Exactly 12 hex digits (48 bits) are required, which always fits in a long. Extra hex
        // characters in the code make it fail.
        if (hex.Length != 12 || !long.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long address))
        {
            Status = TextMsgNg.SelectBluetoothPrinterDialog_InvalidMacAddress_Message;
            return;
        }

        // Scanning is blocked until the background task ends; it is turned on again below whether
        // pairing succeeds or fails.
        ScanningEnabled = false;
        Task.Run(() =>
        {
            var ppcc = _workContext.DB.PPCCManage;
            // Addresses are compared as numbers, so the case and separators of the scanned code do
            // not matter.
            var known = ppcc.GetBluetoothDevices()?.FirstOrDefault(d => d.Address == address);
            if (known == null)
            {
                Status = TextMsgNg.SelectBluetoothPrinterDialog_Status_Pairing;
                // Rebuilds the colon form from the digits: for example, "001122aabbcc" becomes
                // "00:11:22:AA:BB:CC".
                string macAddress = string.Join(":", Enumerable.Range(0, 6).Select(i => hex.Substring(i * 2, 2))).ToUpperInvariant();
                CurrentTaskId = ppcc.PairWithBluetoothDevice(macAddress, DefaultPin, SerialPortDevice.Printer, PairingTimeoutMs);
                // After the pairing call returns, the list is read again; the device counts as
                // paired only if it now appears.
                known = ppcc.GetBluetoothDevices()?.FirstOrDefault(d => d.Address == address);
            }

            // A failed pairing sets the selection to null, which disables Save.
            _selectedDevice = known;
            Status = known != null
                ? TextMsgNg.SelectBluetoothPrinterDialog_Status_Connected
                : TextMsgNg.SelectBluetoothPrinterDialog_Status_ErrorPairingFailed;
            ScanningEnabled = true;
            // The can-execute of SaveCommand depends on _selectedDevice, so the view re-reads it
            // on the UI thread.
            UI.RunOnUiThread(() => RaisePropertyChanged(nameof(SaveCommand)));
        });
    }

    private void Save()
    {
        // SaveCommand's can-execute guarantees that a device is selected here.
        _workContext.DB.PPCCManage.SetBluetoothAddress(SerialPortDevice.Printer, _selectedDevice.Address);
        // The dialog is closed before OnCompleteAction runs.
        CloseDialog?.Invoke();
        OnCompleteAction?.Invoke();
    }

    public override void Dispose()
    {
        if (BarcodeScanner != null)
        {
            // The handler is removed before the scanner is disposed, so no scan reaches this
            // dialog afterwards.
            BarcodeScanner.OnNewBarcodeFromLaserScanner -= ProcessScannedCode;
            BarcodeScanner.Dispose();
        }
        base.Dispose();
    }
}
