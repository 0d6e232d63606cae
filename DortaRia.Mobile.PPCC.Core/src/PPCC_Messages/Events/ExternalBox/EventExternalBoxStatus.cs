/*
 * Event pairing an external box type with its status. The constructor takes the device first.
 * ToString prints "device: status".
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox
{
	public class EventExternalBoxStatus
		: PPCCEvent
	{
		public StatusExternalBox Status { get; set; }
		public TypExternalBox Device { get; set; }

		public EventExternalBoxStatus(
			TypExternalBox device,
			StatusExternalBox status
			)
		{
			Device = device;
			Status = status;
		}

		public EventExternalBoxStatus()
		{
		}

		public override string ToString()
		{
			return Device+": "+ Status;
		}
	}
}
