/*
 * Receives the data broadcasts the Honeywell service sends under this app's action and forwards
 * each non-empty barcode to the owning scanner.
 */
namespace DortaRia.Droid.Utils.BarcodeScanning
{
    using Android.Content;
    using Android.OS;
    using System;

    internal class HoneywellAndroidLaserScannerReceiver : BroadcastReceiver
    {
        public static readonly string IntentActionBarcodeReadEvent = "dortaria.honeywell.ACTION_BARCODE_READ_EVENT";

        private const string IntentExtraKeyBarcodeData = "data";

        private readonly ILaserBarcodeScanner _scanner;

        public HoneywellAndroidLaserScannerReceiver(ILaserBarcodeScanner scanner)
        {
            _scanner = scanner;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // The action is compared ignoring case, and no category is required.
            if (intent == null || !IntentActionBarcodeReadEvent.Equals(intent.Action, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // A missing Extras bundle gives null, and a missing key gives "". Both are dropped
            // below. Unlike the Datalogic receiver, the value is not trimmed.
            var result = intent.Extras?.GetString(IntentExtraKeyBarcodeData, "");

            if (string.IsNullOrEmpty(result))
            {
                return;
            }

            _scanner.OnNewBarcodeReceived?.Invoke(result);

        }
    }
}
