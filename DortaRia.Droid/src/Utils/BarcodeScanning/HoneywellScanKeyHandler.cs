/*
 * Turns presses of the scan key, which arrives as Keycode.Unknown, into Honeywell scan start and
 * stop broadcasts while a dialog is shown.
 */
namespace DortaRia.Droid.Utils.BarcodeScanning
{
    using System;
    using Android.Content;
    using Android.Runtime;
    using Android.Views;

    internal class HoneywellScanKeyHandler : Java.Lang.Object, IDialogInterfaceOnKeyListener
    {
        private bool _isScannerActive = false;
        private readonly Context _context;

        public HoneywellScanKeyHandler(Context context)
        {
            _context = context;
        }

        public bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent keyEvent)
        {
            if (keyCode != Keycode.Unknown) return false;

            bool prepareForScan = false;

            // A press starts a scan only when none is active, and a release stops it only when one
            // is active. For example, Down, Down (auto-repeat) and Up send true once and false
            // once. Every event with this key code is still consumed by returning true, while
            // other keys return false so the dialog handles them.
            if (keyEvent.Action == KeyEventActions.Down && !_isScannerActive)
            {
                _isScannerActive = true;
                prepareForScan = true;
            }
            else if (keyEvent.Action == KeyEventActions.Up && _isScannerActive)
            {
                _isScannerActive = false;
                prepareForScan = true;
            }

            if (prepareForScan)
            {
                Intent i = new Intent("com.honeywell.aidc.action.ACTION_CONTROL_SCANNER");
                i.PutExtra("com.honeywell.aidc.extra.EXTRA_SCAN", _isScannerActive);
                HoneywellAndroidLaserScanner.SendBroadcast(i, _context);
            }

            return true;
        }
    }
}
