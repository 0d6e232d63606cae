/*
 * Event describing one client by id, status, connection time, connection type and name. It is
 * filled either by the full constructor or through the properties.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Client
{
	public class EventClientStatus
		: PPCCEvent
	{
		public int ClientId { get; set; }
		public ClientStatus Status { get; set; }
	    public int ConnectionTime { get; set; }
	    public ClientConnectionType ConnectionType { get; set; }
	    public string ClientName { get; set; }

		public EventClientStatus()
		{
		}

		public EventClientStatus(
			int clientId,
			ClientStatus status,
		    int connectionTime,
		    ClientConnectionType connectionType,
		    string clientName
			)
		{
			ClientId = clientId;
			Status = status;
		    ConnectionTime = connectionTime;
		    ConnectionType = connectionType;
		    ClientName = clientName;
		}

		public override string ToString()
		{
			// A null ClientName yields empty quotes, because string concatenation treats null as
			// empty. ConnectionTime is not printed.
			return "Client " + ClientId + " - \"" + ClientName + "\" - " + ConnectionType + " - "  + Status;
		}
	}
}
