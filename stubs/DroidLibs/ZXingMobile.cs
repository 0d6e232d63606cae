// Stands in for ZXing.Net.Mobile's camera scanner (ZXing.Mobile.MobileBarcodeScanner). The Android host has no
// camera (PackageManager reports none), so a scan ends as on a device without one: the camera-unsupported
// message is shown and no result comes back.
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Widget;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool? TryInverted { get; set; }
        public bool? AutoRotate { get; set; }
    }

    public class MobileBarcodeScanner
    {
        private static Application _application;

        public bool UseCustomOverlay { get; set; }
        public string TopText { get; set; }
        public string CancelButtonText { get; set; }
        public string FlashButtonText { get; set; }
        public string CameraUnsupportedMessage { get; set; }

        public static void Initialize(Application application) => _application = application;

        /// <summary>The scanned code; null when no camera is at hand.</summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            var context = _application ?? Application.Context;
            if (!context.PackageManager.HasSystemFeature(PackageManager.FeatureCamera))
            {
                Toast.MakeText(context, CameraUnsupportedMessage, ToastLength.Long).Show();
            }
            return Task.FromResult<Result>(null);
        }

        /// <summary>Ends a running scan; none runs without a camera.</summary>
        public void Cancel()
        {
        }
    }
}
