/*
 * Carries a requested Intermec port and the status of switching to it; ToString prints the status
 * before the port, the reverse of the constructor's argument order.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.IntermecPort
{
	public class EventIntermecPortSwitch : PPCCEvent
	{
		public EIntermecPort SwitchToPort;
		public EIntermecPortSwitchStatus Status;

		public EventIntermecPortSwitch()
		{
			// default
		}
		public EventIntermecPortSwitch(EIntermecPort switchToPort, EIntermecPortSwitchStatus status)
		{
			this.SwitchToPort = switchToPort;
			this.Status = status;
		}

		public override string ToString()
		{
			return string.Format("Int: {0} {1}", this.Status.ToString(), this.SwitchToPort.ToString());
		}
	}
}
