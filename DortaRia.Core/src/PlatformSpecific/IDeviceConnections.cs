/*
 * Platform queries for whether Bluetooth is enabled and whether a network is reachable.
 */
namespace DortaRia.Core.PlatformSpecific
{
    public interface IDeviceConnections
    {
        bool IsBluetoothEnabled();
        bool IsNetworkAvailable();
    }
}
