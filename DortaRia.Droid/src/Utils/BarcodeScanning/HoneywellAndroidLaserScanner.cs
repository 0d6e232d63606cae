/*
 * Drives the Honeywell data collection service through broadcast intents. StartReceiving registers
 * a HoneywellAndroidLaserScannerReceiver and then claims the scanner with properties that make the
 * service broadcast decoded data under the receiver's action. StopReceiving releases the scanner
 * and unregisters the receiver. SendBroadcast is shared with HoneywellScanKeyHandler, which uses
 * it to trigger scans.
 */
namespace DortaRia.Droid.Utils.BarcodeScanning
{
    using System;
    using System.Collections.Generic;
    using Android.Content;
    using Android.OS;
    using Mobile.Ppcc.Droid.Extensions;

    internal class HoneywellAndroidLaserScanner : ILaserBarcodeScanner
    {
        private const string FeatureHoneywellHardware = "com.honeywell.hardware";
        private const string IntentActionClaimScanner = "com.honeywell.aidc.action.ACTION_CLAIM_SCANNER";
        private const string IntentActionReleaseScanner = "com.honeywell.aidc.action.ACTION_RELEASE_SCANNER";

        private const string IntentExtraProperties = "com.honeywell.aidc.extra.EXTRA_PROPERTIES";
        private const string IntentExtraProfile = "com.honeywell.aidc.extra.EXTRA_PROFILE";
        private const string IntentExtraScanner = "com.honeywell.aidc.extra.EXTRA_SCANNER";

        private const string PropertyEnableDataIntent = "DPR_DATA_INTENT";
        private const string PropertyDataIntentAction = "DPR_DATA_INTENT_ACTION";

        // Honeywell parameters and settings constant values
        private const string DefaultProfile = "DEFAULT";
        private const string LaserScanner = "dcs.scanner.imager";
        /// <summary>
        /// Every broadcast that SendBroadcast addresses to a specific component is also restricted
        /// to this package.
        /// </summary>
        private const string PackageName = "com.intermec.datacollectionservice";

        private readonly Context _context;
        private HoneywellAndroidLaserScannerReceiver _receiver;

        public Action<string> OnNewBarcodeReceived { get; set; }

        public HoneywellAndroidLaserScanner(Context context)
        {
            _context = context;
        }

        public void StartReceiving()
        {
            if (_receiver != null) return;

            // Register the receiver for intent action that will receive the scanned barcode data
            _receiver = new HoneywellAndroidLaserScannerReceiver(this);

            // The receiver is registered before the claim broadcast, so data broadcasts sent after
            // the claim find it in place.
            _context.RegisterBroadcastReceiver(
                _receiver,
                new IntentFilter(HoneywellAndroidLaserScannerReceiver.IntentActionBarcodeReadEvent),
                ReceiverFlags.Exported);

            Intent i = new Intent(IntentActionClaimScanner);

            // Send the scanner properties set to be used
            
            i.PutExtra(IntentExtraScanner, LaserScanner);
            i.PutExtra(IntentExtraProfile, DefaultProfile);

            // Create a Bundle to store the scanner options
            Bundle props = new Bundle();

            // Set the property to enable Intent data delivery, because we are implementing a receiver
            props.PutBoolean(PropertyEnableDataIntent, true);

            // Set the action of the Intent that will be broadcast
            props.PutString(PropertyDataIntentAction, HoneywellAndroidLaserScannerReceiver.IntentActionBarcodeReadEvent);
            i.PutExtra(IntentExtraProperties, props);
            SendBroadcast(i, _context);
        }

        public void StopReceiving()
        {
            // The release broadcast is sent even when no receiver is registered. Only the
            // unregistering is skipped in that case, so repeated calls and Dispose are harmless.
            SendBroadcast(new Intent(IntentActionReleaseScanner), _context);

            if (_receiver == null) return;

            _context.UnregisterReceiver(_receiver);
            _receiver = null;
        }

        /// <summary>
        /// Check if honeywell specific hardware is available to use
        /// </summary>
        public static bool IsAvailable()
        {
            // Availability is judged only by the manufacturer name containing "honeywell" in any
            // letter case.
            return Build.Manufacturer.Contains("honeywell", StringComparison.OrdinalIgnoreCase);
        }

        public static IDialogInterfaceOnKeyListener GetScanKeyHandler(Context context)
        {
            // Each call returns a new handler with its own pressed state.
            return new HoneywellScanKeyHandler(context);
        }

        public void Dispose()
        {
            StopReceiving();
        }

        /// <summary>
        /// Sends the broadcast through explicitly if the OS version is Oreo or later
        /// </summary>
        internal static void SendBroadcast(Intent broadcast, Context context)
        {
            // Below API level 26 a plain implicit broadcast is sent.
            if ((int)Build.VERSION.SdkInt < 26)
            {
                context.SendBroadcast(broadcast);
                return;
            }

            // On newer versions each receiver that the package manager resolves gets its own copy
            // of the intent, addressed to that component. If none resolve, the code falls back to
            // the implicit broadcast, so something is always sent.
            IList<Android.Content.PM.ResolveInfo> broadcastReceivers = context.PackageManager.QueryBroadcastReceivers(broadcast, Android.Content.PM.PackageInfoFlags.Activities);
            if (broadcastReceivers.Count > 0)
            {
                foreach (var info in broadcastReceivers)
                {
                    Intent i = new Intent(broadcast);
                    ComponentName componentName = new ComponentName(info.ActivityInfo.ApplicationInfo.PackageName, info.ActivityInfo.Name);
                    i.SetComponent(componentName);
                    i.SetPackage(PackageName);
                    context.SendBroadcast(i);
                }
                return;
            }

            context.SendBroadcast(broadcast);
        }
    }
}
