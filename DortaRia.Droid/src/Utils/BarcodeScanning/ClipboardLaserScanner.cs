/*
 * Acts as a laser scanner backed by a ClipboardListener and reports each captured text through
 * OnNewBarcodeReceived.
 */
using System;
using static DortaRia.Core.UI;

namespace DortaRia.Droid.Utils.BarcodeScanning
{
    public class ClipboardLaserScanner : ILaserBarcodeScanner
    {
        public Action<string> OnNewBarcodeReceived { get; set; }

        ClipboardListener _clipboard;

        /// <summary>
        /// The listener is created on the UI thread. When the constructor runs elsewhere, creation
        /// is handed to RunOnUiThread, and StartReceiving and StopReceiving do nothing while
        /// _clipboard is still null.
        /// </summary>
        public ClipboardLaserScanner()
        {
            if (CurrentThreadIsUiThread())
            {
                Init();
            }
            else
            {
                RunOnUiThread(Init);
            }
        }

        private void Init()
        {
            // The lambda reads OnNewBarcodeReceived at each capture, so a callback assigned later
            // still takes effect.
            _clipboard = new ClipboardListener(scannedCode => { OnNewBarcodeReceived?.Invoke(scannedCode); });
        }

        public void StartReceiving()
        {
            _clipboard?.StartListening();
        }

        public void StopReceiving()
        {
            _clipboard?.StopListening();
        }

        public void Dispose()
        {
            StopReceiving();
        }
    }
}
