/*
 * Command holding a device type, an address origin and an MSysId, which the constructor sets to
 * -1. ToString shows the origin and device type but not MSysId.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Bluetooth
{
	public class BluetoothAddressGet
		: IPpccCmd
	{
		public const long BluetoothAddressNull = 0;

		public SerialPortDevice DeviceType { get; set; }

        public BluetoothAddressOrigin AddressOrigin { get; set; }

        public int MSysId { get; set; }

        public BluetoothAddressGet()
        {
            MSysId = -1;
        }

		public override string ToString()
		{
			return $"{nameof(BluetoothAddressGet)}{{{nameof(AddressOrigin)}:{AddressOrigin}, {nameof(DeviceType)}:{DeviceType}}}";
		}
	}
}
