/*
 * Reports whether a virtual GPS client is connected; IsConnected starts false, so the
 * parameterless constructor reports disconnected.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
	public class EventVirtualGpsClientConnection : PPCCEvent
	{
		public bool IsConnected = false;

		public EventVirtualGpsClientConnection()
		{
		}

		public EventVirtualGpsClientConnection(bool isConnected)
		{
			this.IsConnected = isConnected;
		}

		public override string ToString()
		{
			return string.Format("Virt GPS: {0}", this.IsConnected.ToString());
		}
	}
}
