/*
 * Event carrying an ActionConnectionManager value as Status. ToString shows it after the prefix
 * "ConnM: ".
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ConnectionManager
{
	public class EventConnectionManager
		: PPCCEvent
	{
		public EventConnectionManager()
		{
		}

		public EventConnectionManager(ActionConnectionManager status)
		{
			Status = status;
		}

		public ActionConnectionManager Status { get; set; }

		public override string ToString()
		{
			return "ConnM: " + Status;
		}
	}
}
