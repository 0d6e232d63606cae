/*
 * Holds one settable static IBluetooth instance shared by all callers.
 */
namespace DortaRia.Mobile.Ppcc.Core.Bluetooth
{
    public class BluetoothManager
    {
        public static IBluetooth Instance { get; set; }
    }
}
