/*
 * Receives the Datalogic intent-wedge broadcasts and passes each non-empty, trimmed barcode string
 * to the owning scanner's callback.
 */
namespace DortaRia.Droid.Utils.BarcodeScanning
{
    using System;
    using Android.Content;

    internal class DataLogicAndroidLaserScannerReceiver : BroadcastReceiver
    {
        public const string IntentCategoryBarcodeReadEvent = "dortaria.datalogic.CATEGORY_BARCODE_READ_EVENT";
        public const string IntentActionBarcodeReadEvent = "dortaria.datalogic.ACTION_BARCODE_READ_EVENT";

        private readonly ILaserBarcodeScanner _scanner;

        public DataLogicAndroidLaserScannerReceiver(ILaserBarcodeScanner scanner)
        {
            _scanner = scanner;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // The action must match exactly, case included, and the category set must contain this
            // app's category. Anything else is ignored.
            if (intent == null || !IntentActionBarcodeReadEvent.Equals(intent.Action, StringComparison.Ordinal) || intent.Categories?.Contains(IntentCategoryBarcodeReadEvent) != true)
            {
                return;
            }

            // The barcode is trimmed, so " 0123 \n" becomes "0123". A missing extra or an
            // all-whitespace value ends up empty and is dropped below.
            var result = intent.GetStringExtra("com.datalogic.decode.intentwedge.barcode_string")?.Trim();

            if (string.IsNullOrEmpty(result))
            {
                return;
            }

            _scanner.OnNewBarcodeReceived?.Invoke(result);
        }
    }
}
