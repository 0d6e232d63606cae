/*
 * Contract for a disposable barcode source that can be started and stopped and hands each received
 * barcode string to a settable callback.
 */
using Android.App;
using System;

namespace DortaRia.Droid.Utils.BarcodeScanning
{
    interface ILaserBarcodeScanner : IDisposable
    {
        void StartReceiving();

        void StopReceiving();

        Action<string> OnNewBarcodeReceived { get; set; }
    }
}
