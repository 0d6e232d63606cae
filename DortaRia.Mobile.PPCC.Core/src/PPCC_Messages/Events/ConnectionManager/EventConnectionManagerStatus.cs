/*
 * Event carrying a StatusConnectionManager value, set by constructor or property. ToString shows
 * it with the prefix "ConnM Status: ".
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ConnectionManager
{
	public class EventConnectionManagerStatus
		: PPCCEvent
	{
		public EventConnectionManagerStatus()
		{
		}

		public EventConnectionManagerStatus(StatusConnectionManager status)
		{
			Status = status;
		}

		public StatusConnectionManager Status { get; set; }

		public override string ToString()
		{
			return "ConnM Status: " + Status;
		}
	}
}
