/*
 * Reads NFC data for a named action and reports scanned tags through the NfcTagScanned event.
 */
using System;

namespace DortaRia.Core.Utils
{
    public interface INfcScanner
    {
        event EventHandler<NfcTagScannedEventArgs> NfcTagScanned;
        bool IsNfcScannedAction(string action);
        void ReadNfcData(object nfcData, string nfcAction);
    }
}
