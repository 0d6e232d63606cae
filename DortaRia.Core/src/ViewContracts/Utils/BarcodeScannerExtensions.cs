using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.ViewContracts.Utils
{
    /// <summary>
    /// Init with the scanner options of the camera scanner engines. The platform scanner knows
    /// only camera and laser scanning; both are turned on and the engine options are logged.
    /// </summary>
    public static class BarcodeScannerExtensions
    {
        public static void Init(this IBarcodeScanner scanner, bool useOpenCVDetector = false, bool useZxing = true,
            bool continueScanningEvenAfterFirstScan = false)
        {
            Log.Trace($"Barcode scanner options: OpenCV={useOpenCVDetector}, ZXing={useZxing}, continuous={continueScanningEvenAfterFirstScan}");
            scanner.Init(enableCameraScanner: true, enableLaserScanner: true);
        }
    }
}
