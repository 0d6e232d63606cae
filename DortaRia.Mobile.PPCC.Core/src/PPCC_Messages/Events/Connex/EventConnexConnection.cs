/*
 * Event with a connected flag, a version string and a serial number.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Connex
{
	public class EventConnexConnection
		: PPCCEvent
	{
		public bool IsConnected;
		public string Version { get; set; }
		public int SerialNumber { get; set; }

		public EventConnexConnection()
		{
		}

		public EventConnexConnection(
			bool isConnected,
			string version,
			int serialNumber
			)
		{
			Version = version;
			SerialNumber = serialNumber;
			IsConnected = isConnected;
		}

		public override string ToString()
		{
			// A null Version prints as ???. Example: not connected, null version and serial 0 give
			// "Connex connected: False V??? SN#0".
			return "Connex connected: " + IsConnected + " V" +
				(Version ?? "???") + " SN#" + SerialNumber;
		}
	}
}
