/*
 * Drives a Datalogic device's built-in scanner. The constructor reconfigures the scanner once so
 * that decoded barcodes arrive only as broadcast intents with this app's own action and category.
 * StartReceiving and StopReceiving then register and unregister a
 * DataLogicAndroidLaserScannerReceiver for those intents, and the receiver forwards each barcode
 * to OnNewBarcodeReceived. If configuration fails, the instance stays inert.
 */
namespace DortaRia.Droid.Utils.BarcodeScanning
{
    using System;
    using Android.Content;
    using Com.Datalogic.Decode;
    using Com.Datalogic.Decode.Configuration;
    using Common.MobileLogging;
    using Mobile.Ppcc.Droid.Extensions;

    internal class DataLogicAndroidLaserScanner : ILaserBarcodeScanner
    {
        private DataLogicAndroidLaserScannerReceiver _receiver;
        private readonly Context _context;
        /// <summary>
        /// Set once in the constructor. When it is false, both StartReceiving and StopReceiving do
        /// nothing.
        /// </summary>
        private readonly bool _initialized;

        public Action<string> OnNewBarcodeReceived { get; set; }

        public DataLogicAndroidLaserScanner(Context context)
        {
            _context = context;

            try
            {
                // enable exceptions for lifecycle events like close the scanning service
                Com.Datalogic.Device.ErrorManager.EnableExceptions(true);

                BarcodeManager scanner = new BarcodeManager();

                ScannerProperties props = ScannerProperties.Edit(scanner);

                // disable keyboard prewedge and prowedge this avoids DataLogicAndroidLaserScannerReceiver receiving multiple sets of intents
                props.KeyboardWedge.Enable.Set(false);

                // enable intentwedge, using custom intent action names rather than defaults to avoid accidental/malicious collision with other app intents
                props.IntentWedge.Enable.Set(true);
                props.IntentWedge.Action.Set(DataLogicAndroidLaserScannerReceiver.IntentActionBarcodeReadEvent);
                props.IntentWedge.Category.Set(DataLogicAndroidLaserScannerReceiver.IntentCategoryBarcodeReadEvent);
                props.IntentWedge.DeliveryMode.Set(IntentDeliveryMode.Broadcast);

                // Apply the changes.
                props.Store(scanner, false);
                _initialized = true;
            }
            catch (Exception ex)
            {
                _initialized = false;
                Log.Error(ex);
            }
        }

        public void StartReceiving()
        {
            // A second call while a receiver is registered is ignored, so one instance never
            // registers twice.
            if (_receiver != null || !_initialized) return;

            _receiver = new DataLogicAndroidLaserScannerReceiver(this);
            IntentFilter intentFilter = new IntentFilter(DataLogicAndroidLaserScannerReceiver.IntentActionBarcodeReadEvent);
            intentFilter.AddCategory(DataLogicAndroidLaserScannerReceiver.IntentCategoryBarcodeReadEvent);
            // The filter needs both the action and the category that the constructor stored in the
            // scanner properties, so it only receives intents the scanner sends in that form.
            _context.RegisterBroadcastReceiver(_receiver, intentFilter, ReceiverFlags.Exported);
        }

        public void StopReceiving()
        {
            if (_receiver == null || !_initialized) return;

            _context.UnregisterReceiver(_receiver);
            _receiver = null;
        }

        /// <summary>
        /// Check if datalogic specific hardware is available to use
        /// </summary>
        public static bool IsAvailable()
        {
            try
            {
                // A missing type, or any exception from the device information API, for example on
                // non-Datalogic hardware, counts as unavailable.
                var scannerType = Com.Datalogic.Device.Info.SYSTEM.BarcodeScannerType;
                return scannerType is not null && scannerType != Com.Datalogic.Device.Info.BarcodeScannerType.None;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public void Dispose()
        {
            // Disposing only unregisters the receiver. The scanner properties stored in the
            // constructor are left in place.
            StopReceiving();
        }
    }
}
