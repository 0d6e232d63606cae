/*
 * Pairs a device name with a nullable numeric Bluetooth address.
 */
namespace DortaRia.Mobile.Ppcc.Core.Bluetooth
{
    public class BluetoothBondDevice
    {
        public string Name { get; set; }
        public long? Address { get; set; }
    }
}
