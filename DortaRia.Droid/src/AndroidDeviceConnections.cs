/*
 * Reports whether Bluetooth is switched on and whether a network connection exists or is being set
 * up.
 */
using Android.Bluetooth;
using Android.Net;
using DortaRia.Core.PlatformSpecific;

namespace DortaRia.Droid
{
    public class AndroidDeviceConnections : IDeviceConnections
    {
        public bool IsBluetoothEnabled()
        {
            try
            {
                // DefaultAdapter is null on devices without Bluetooth; the resulting exception is
                // caught and reported as false.
                return BluetoothAdapter.DefaultAdapter.IsEnabled;
            }
            catch
            {
                return false;
            }
        }

        public bool IsNetworkAvailable()
        {
            var cm = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService);
            var networkInfo = cm.ActiveNetworkInfo;
            // Also true while a connection is still being established, not only once it is fully
            // connected.
            return networkInfo != null && networkInfo.IsConnectedOrConnecting;
        }
    }
}
