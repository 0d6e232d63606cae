/*
 * Decorates a hardware-specific ILaserBarcodeScanner so that all access to it goes through one
 * lock. This serialises callback changes, start, stop and dispose across threads. Start and stop
 * failures are logged and swallowed, so a backend error cannot reach the caller, while Dispose
 * lets exceptions propagate. DeviceName reports the wrapped backend's runtime class name for
 * logging.
 */
using System;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Droid.Utils.BarcodeScanning
{
    internal class AndroidLaserBarcodeScanner : ILaserBarcodeScanner
    {
        private readonly ILaserBarcodeScanner _scanner;
        private readonly object _lock = new();

        public string DeviceName => _scanner.GetType().Name;

        /// <summary>
        /// Both accessors forward to the wrapped scanner; the wrapper keeps no callback of its own.
        /// </summary>
        public Action<string> OnNewBarcodeReceived
        {
            get
            {
                lock (_lock)
                {
                    return _scanner.OnNewBarcodeReceived;
                }
            }
            set
            {
                lock (_lock)
                {
                    _scanner.OnNewBarcodeReceived = value;
                }
            }
        }

        internal AndroidLaserBarcodeScanner(ILaserBarcodeScanner hardwareSpecificScanner)
        {
            _scanner = hardwareSpecificScanner;
        }

        public void StartReceiving()
        {
            lock (_lock)
            {
                try
                {
                    _scanner.StartReceiving();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        public void StopReceiving()
        {
            lock (_lock)
            {
                try
                {
                    _scanner.StopReceiving();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _scanner.Dispose();
            }
        }
    }
}
