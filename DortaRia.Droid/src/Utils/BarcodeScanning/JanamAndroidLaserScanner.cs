/*
 * Drives a Janam scanner through the vendor ScanManager. StartReceiving makes sure decoding is
 * enabled with fixed terminator and result-type settings, then registers a
 * JanamAndroidLaserScannerReceiver for the "device.common.USERMSG" broadcast. The receiver fetches
 * each decode result from the same ScanManager.
 */
namespace DortaRia.Droid.Utils.BarcodeScanning
{
    using System;
    using Android.Content;
    using Device.Sdk;
    using Mobile.Ppcc.Droid.Extensions;

    internal class JanamAndroidLaserScanner : ILaserBarcodeScanner
    {
        private readonly Context _context;
        /// <summary>
        /// The manager is static, so every instance shares it. It is created lazily on the first
        /// StartReceiving, and Dispose on any instance clears it for all.
        /// </summary>
        private static ScanManager _scanManager;
        private JanamAndroidLaserScannerReceiver _receiver;

        public Action<string> OnNewBarcodeReceived { get; set; }
        public JanamAndroidLaserScanner(Context context)
        {
            _context = context;
        }
        
        private void EnsureScannerEnabledWithCorrectProperties()
        {
            // Each setting is written only when its current value differs. With no manager, every
            // call here does nothing through the null-conditional operator.
            if (_scanManager?.ADecodeGetDecodeEnable() != 1) _scanManager?.ADecodeSetDecodeEnable(1);
            if (_scanManager?.ADecodeGetTerminator() != 0) _scanManager?.ADecodeSetTerminator(0);
            if (_scanManager?.ADecodeGetResultType() != 0) _scanManager?.ADecodeSetResultType(0);
        }

        public void StartReceiving()
        {
            // When already registered, a second call only reapplies the decode settings.
            if (_receiver != null)
            {
                EnsureScannerEnabledWithCorrectProperties();
                return;
            }

            _scanManager ??= new ScanManager();

            EnsureScannerEnabledWithCorrectProperties();

            // Register the receiver for intent action that will receive the scanned barcode data
            _receiver = new JanamAndroidLaserScannerReceiver(this, _scanManager);

            _context.RegisterBroadcastReceiver(
                _receiver, new IntentFilter("device.common.USERMSG"), ReceiverFlags.Exported);
        }

        public void StopReceiving()
        {
            if (_receiver == null) return;

            _context.UnregisterReceiver(_receiver);
            _receiver = null;
        }

        /// <summary>
        /// Check if janam specific hardware is available to use
        /// </summary>
        public static bool IsAvailable()
        {
            var manufacturer = Android.OS.Build.Brand.ToUpper();
            return manufacturer.Contains("JANAM");           
        }

        public void Dispose()
        {
            // The shared manager is cleared before the receiver is unregistered, and the receiver
            // keeps its own reference to the manager.
            _scanManager = null;
            StopReceiving();
        }
    }
}
