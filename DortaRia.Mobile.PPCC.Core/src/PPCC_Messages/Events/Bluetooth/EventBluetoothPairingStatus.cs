namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Bluetooth
{
	/// <summary>
	/// Reports a pairing status. ToString shows a null Device as empty.
	/// </summary>
	public class EventBluetoothPairingStatus
		: PPCCEvent
	{
		public BluetoothStatus Status { get; set; }
        public Ppcc.Core.Bluetooth.BluetoothBondDevice Device { get; set; }

		public override string ToString()
		{
			return string.Format("{0}: Device[{1}, {2}], Status: [{3}]",
				"EventBluetoothPairingStatus", Device?.Address, Device?.Name, Status);
		}
	}
}
