/*
 * Extends the core NFC scanner contract with start and stop calls that take the Activity to scan
 * in the foreground of.
 */
using DortaRia.Core.Utils;
using Android.App;

namespace DortaRia.Droid.Utils.NfcScanning
{
    public interface IAndroidNfcScanner : INfcScanner
    {
        void StartScanningInForeground(Activity activity);

        void StopScanningInForeground(Activity activity);
    }
}
