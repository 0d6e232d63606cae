/*
 * Wraps ZXing camera scanning and a device laser scanner behind IBarcodeScanner, and renders
 * barcode strings to bitmaps. Init must run first: it creates the camera scanner and picks a laser
 * backend, and the other instance methods do nothing or return null while the matching field is
 * still null. Laser scans flow from the backend's OnNewBarcodeReceived callback, which
 * StartReceivingBarcodesFromLaserScanner installs, through a log event and out through
 * OnNewBarcodeFromLaserScanner. Dispose cancels and releases both scanners and clears the fields,
 * returning the object to its uninitialised state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.ViewContracts.Utils;
using static DortaRia.Core.UI;
using DortaRia.Core;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Dialogs;
using Application = Android.App.Application;

namespace DortaRia.Droid.Utils.BarcodeScanning
{
    public class AndroidBarcodeScanner : IBarcodeScanner
    {
        MobileBarcodeScanner _cameraScanner;
        private ILaserBarcodeScanner _laserScanner;

        public event Action<string> OnNewBarcodeFromLaserScanner;

        /// <summary>
        /// Each flag works on its own. A disabled scanner keeps its field null, so ScanCode then
        /// returns null and the laser start and stop calls do nothing.
        /// </summary>
        public void Init(bool enableCameraScanner = true, bool enableLaserScanner = true)
        {
            if (enableCameraScanner)
            {
                _cameraScanner = new MobileBarcodeScanner
                {
                    UseCustomOverlay = false,
                    TopText = Dortaria.TextMessage.TextMsgNg.BarcodeScanner_title,
                    CancelButtonText = Dortaria.TextMessage.TextMsgNg.BarcodeScanner_cancel,
                    FlashButtonText = Dortaria.TextMessage.TextMsgNg.BarcodeScanner_flash,
                    CameraUnsupportedMessage = Dortaria.TextMessage.TextMsgNg.BarcodeScanner_cameraUnsupported
                };
            }
            
            if (enableLaserScanner)
            {
                _laserScanner = CreateLaserScanner();
            }
        }

        /// <summary>
        /// Returns the decoded text, or null in three cases: no camera scanner exists, the scan
        /// yields no text (for example after a cancel), or scanning throws.
        /// </summary>
        public async Task<string> ScanCode(bool tryInverted = true, bool autoRotate = true)
        {
            if (_cameraScanner == null)
            {
                return null;
            }

            var options = new MobileBarcodeScanningOptions
            {
                TryInverted = tryInverted,
                AutoRotate = autoRotate
            };

            try
            {
                var result = await _cameraScanner.Scan(options);

                if (!string.IsNullOrEmpty(result?.Text))
                {
                    return result.Text;
                }

                // An empty result updates the status bar only if an IWorkContext can be resolved;
                // otherwise it is silent.
                if (TryResolve<IWorkContext>(out var ctx))
                {
                    ctx.StatusBar.SetStatusText(Dortaria.TextMessage.TextMsgNg.BarcodeScanner_nobarcode);
                }
            }
            catch (Exception ex)
            {
                // The error message box is shown from a thread-pool task and awaited. The method
                // then falls through to return null.
                await Task.Run(() => FVMsgBox.ShowMsg(ex.Message, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Default));
            }

            return null;
        }
        
        /// <summary>
        /// Chooses the symbology from the content. Digits-only strings of 7 or 8 characters become
        /// EAN-8, and those of 12 or 13 become EAN-13. Anything else, such as "12345" or "AB-12",
        /// is encoded as Code 39. Returns null for empty input or when ZXing cannot encode the
        /// value.
        /// </summary>
        public static Bitmap GenerateBarcodeFromNumString(string barcode)
        {
            if (string.IsNullOrEmpty(barcode))
                return null;

            var mode = BarcodeFormat.CODE_39;

            if (IsDigitsOnly(barcode))
            {
                if (barcode.Length == 7 || barcode.Length == 8)
                {
                    mode = BarcodeFormat.EAN_8;
                }
                else if (barcode.Length == 12 || barcode.Length == 13)
                {
                    mode = BarcodeFormat.EAN_13;
                }
            }

            var multiFormatWriter = new MultiFormatWriter();
            BitMatrix bitMatrix;
            try
            {
                // 500 by 200 is the requested size. The matrix may differ, so the loops below use
                // its actual Width and Height.
                bitMatrix = multiFormatWriter.encode(barcode, mode, 500, 200);
            }
            catch(Exception ex)
            {
                Log.Error(ex);
                return null;
            }
            var width = bitMatrix.Width;
            var height = bitMatrix.Height;
            var pixels = new int[width * height];

            // Fills row by row: pixel (x, y) lands at y * width + x. With width 500, the pixel at
            // x 3, y 2 is index 1003, which matches the stride passed to SetPixels.
            for (var y = 0; y < height; y++)
            {
                var offset = y * width;
                for (var x = 0; x < width; x++)
                {
                    pixels[offset + x] = bitMatrix[x, y] ? Color.Black : Color.White;
                }
            }

            var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);

            bitmap.SetPixels(pixels, 0, width, 0, 0, width, height);

            return bitmap;
        }

        public void StartReceivingBarcodesFromLaserScanner()
        {
            if (_laserScanner == null)
            {
                return;
            }

            // Assigning replaces any earlier callback, so repeated starts do not stack handlers.
            // DeviceName is only reachable through the wrapper type, and CreateLaserScanner wraps
            // every backend, so the log carries the backend's class name.
            _laserScanner.OnNewBarcodeReceived = barcode =>
            {
                Log.Event("BarcodeScanned", new Dictionary<string, string>
                {
                    { "DeviceName", (_laserScanner as AndroidLaserBarcodeScanner)?.DeviceName }, 
                    { "Barcode", barcode }
                });

                OnNewBarcodeFromLaserScanner?.Invoke(barcode);
            };

            _laserScanner.StartReceiving();
        }

        public void StopReceivingBarcodesFromLaserScanner()
        {
            _laserScanner?.StopReceiving();
        }

        /// <summary>
        /// Only ASCII 0-9 count. An empty string would pass, but GenerateBarcodeFromNumString
        /// rejects it before calling this.
        /// </summary>
        private static bool IsDigitsOnly(string str)
        {
            return str.All(c => c is >= '0' and <= '9');
        }

        public void Dispose()
        {
            _cameraScanner?.Cancel();
            _cameraScanner = null;

            _laserScanner?.Dispose();
            _laserScanner = null;
        }
        
        /// <summary>
        /// Probes the hardware backends in a fixed order and uses the first whose IsAvailable
        /// reports true. When none does, the clipboard-based scanner is used, so laser mode still
        /// has a source. Each choice is wrapped in AndroidLaserBarcodeScanner for locking and error
        /// logging.
        /// </summary>
        private static ILaserBarcodeScanner CreateLaserScanner()
        {
            var context = Application.Context;
            var packageManager = context?.PackageManager;

            ILaserBarcodeScanner scanner =
                HoneywellAndroidLaserScanner.IsAvailable()
                    ? new AndroidLaserBarcodeScanner(new HoneywellAndroidLaserScanner(context))
                    : JanamAndroidLaserScanner.IsAvailable()
                        ? new AndroidLaserBarcodeScanner(new JanamAndroidLaserScanner(context))
                        : DataLogicAndroidLaserScanner.IsAvailable()
                            ? new AndroidLaserBarcodeScanner(new DataLogicAndroidLaserScanner(context))
                            : new AndroidLaserBarcodeScanner(new ClipboardLaserScanner());

            return scanner;
        }
    }
}
