/*
 * Reports whether a virtual GPS is running and on which port; the parameterless constructor gives
 * not running on port 0.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
	public class EventVirtualGpsRunning : PPCCEvent
	{
		public bool IsRunning = false;
		public int Port = 0;

		public EventVirtualGpsRunning()
		{
		}

		public EventVirtualGpsRunning(bool isRunning, int port)
		{
			this.IsRunning = isRunning;
			this.Port = port;
		}

		public override string ToString()
		{
			return string.Format("Virt GPS Running: {0} {1}", this.IsRunning.ToString(), this.Port);
		}
	}
}
