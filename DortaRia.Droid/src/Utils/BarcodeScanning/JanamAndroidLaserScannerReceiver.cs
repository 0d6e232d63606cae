/*
 * Receives the Janam "device.common.USERMSG" broadcast, reads the latest decode result from the
 * ScanManager and forwards its text to the owning scanner unless it is empty or reports a failed
 * read.
 */
namespace DortaRia.Droid.Utils.BarcodeScanning
{
    using Android.Content;
    using Device.Common;
    using Device.Sdk;
    using System;

    // https://devzone.zebra.com/blog/23246/Troubleshooting-using-a-BroadcastReceiver-in-Xamarin ; Also correspond to JanAM support for this specific issue
    internal class JanamAndroidLaserScannerReceiver : BroadcastReceiver
    {
        /// <summary>
        /// The decode result is static, and each new receiver replaces it, so all receivers share
        /// the most recent instance.
        /// </summary>
        private static DecodeResult _decodeResult;
        private readonly ILaserBarcodeScanner _scanner;
        private readonly ScanManager _scanManager;

        public JanamAndroidLaserScannerReceiver(ILaserBarcodeScanner scanner, ScanManager scanManager)
        {
            _scanner = scanner;
            _scanManager = scanManager;
            _decodeResult = new DecodeResult();
        }

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent == null || _scanner == null || _scanManager == null) return;

            string barcodeStr = "";
            // Could have multiple <intent-filter> for more than one Intent
            if ("device.common.USERMSG".Equals(intent.Action, StringComparison.OrdinalIgnoreCase))
            {
                // ADecodeGetResult receives the shared DecodeResult after Recycle, and the barcode
                // is then taken from that object's ToString.
                _scanManager.ADecodeGetResult(_decodeResult.Recycle());
                barcodeStr = _decodeResult.ToString();
            }

            // A result containing "READ_FAIL" in any letter case counts as no barcode, as does an
            // intent with another action.
            if (string.IsNullOrEmpty(barcodeStr) || barcodeStr.ToUpper().Contains("READ_FAIL"))
            {
                return;
            }

            _scanner.OnNewBarcodeReceived?.Invoke(barcodeStr);
        }
    }
}
