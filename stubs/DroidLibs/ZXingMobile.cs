// Stands in for ZXing.Net.Mobile's camera scanner (ZXing.Mobile.MobileBarcodeScanner). While a scan runs the camera
// reads the code the user holds up to it (AppHost.Scan, the device's `scan <code>`); on a device without a camera the
// camera-unsupported message is shown and no result comes back.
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

        private TaskCompletionSource<Result> _running;
        private System.Action<string> _laserScanner;

        /// <summary>The scanned code; null when no camera is at hand or the scan is cancelled.</summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            var context = _application ?? Application.Context;
            if (!context.PackageManager.HasSystemFeature(PackageManager.FeatureCamera))
            {
                Toast.MakeText(context, CameraUnsupportedMessage, ToastLength.Long).Show();
                return Task.FromResult<Result>(null);
            }
            Finish(null);
            _running = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously);
            _laserScanner = AppHost.Scanner;
            AppHost.Scanner = code => Finish(new Result(code, null, null, BarcodeFormat.All_1D));
            AppHost.CameraScanning = true;
            AppHost.Print($"[camera] {TopText}");
            return _running.Task;
        }

        /// <summary>Ends a running scan with no result.</summary>
        public void Cancel() => Finish(null);

        private void Finish(Result result)
        {
            if (_running == null) return;
            AppHost.Scanner = _laserScanner;
            AppHost.CameraScanning = false;
            var running = _running;
            _running = null;
            running.TrySetResult(result);
        }
    }
}
