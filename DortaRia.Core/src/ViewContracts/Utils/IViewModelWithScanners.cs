using System;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewContracts.Utils
{
    /// <summary>
    /// ViewModel für ein Fragment mit der Unterstützung von Erfassung per NFC-Tag- und/oder Barcode-Scan.
    /// </summary>
    public interface IViewModelWithScanners
    {
        IBarcodeScanner BarcodeScanner { get; }
        INfcScanner NfcScanner { get; }

        /// <summary>
        /// Uses the standard sender/args event handler signature, so it can be attached directly to
        /// a tag-scanned event.
        /// </summary>
        void ProcessNfcTagScan(Object sender, NfcTagScannedEventArgs args);
    }
}
