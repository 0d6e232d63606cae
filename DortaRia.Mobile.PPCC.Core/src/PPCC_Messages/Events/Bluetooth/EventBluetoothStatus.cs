/*
 * Event carrying a BluetoothStatus in a public field, set by constructor or directly. ToString
 * prints the status after "BT: ".
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Bluetooth
{
	public class EventBluetoothStatus
		: PPCCEvent
	{
		public BluetoothStatus Status;

		public EventBluetoothStatus()
		{
		}

		public EventBluetoothStatus(
			BluetoothStatus status)
		{
			Status = status;
		}

		public override string ToString()
		{
			return string.Format("BT: {0}",Status);
		}
	}
}
