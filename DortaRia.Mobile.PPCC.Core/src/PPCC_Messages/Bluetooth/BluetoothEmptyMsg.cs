/*
 * Command type with no members, for messages that carry no payload.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Bluetooth
{
	public class BluetoothEmptyMsg
		: IPpccCmd
	{
	}
}
