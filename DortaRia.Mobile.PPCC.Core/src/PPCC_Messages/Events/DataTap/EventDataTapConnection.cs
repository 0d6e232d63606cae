/*
 * Event with a connected flag and a firmware version. ToString shows ??? for a null version, as in
 * "DataTap connected: False V???".
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DataTap
{
	public class EventDataTapConnection
		: PPCCEvent
	{
		public bool IsConnected { get; set; }
		public string FirmwareVersion { get; set; }


		public EventDataTapConnection()
		{
		}

		public EventDataTapConnection(
			bool isConnected,
			string firmwareVersion
			)
		{
			IsConnected = isConnected;
			FirmwareVersion = firmwareVersion;
		}

		public override string ToString()
		{
			return "DataTap connected: " + IsConnected + " V" + (FirmwareVersion ?? "???");
		}
	}
}
