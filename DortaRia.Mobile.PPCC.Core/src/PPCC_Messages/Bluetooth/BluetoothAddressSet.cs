/*
 * Command holding a device type, a numeric address and an MSysId, which defaults to -1.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Bluetooth
{
	public class BluetoothAddressSet
		: IPpccCmd
	{
		public SerialPortDevice DeviceType { get; set; }
        public long Address { get; set; }
        public int MSysId { get; set; }

        public BluetoothAddressSet()
        {
            MSysId = -1;
        }
	}
}
