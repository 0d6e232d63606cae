/*
 * Event carrying whether ignition is on, set by constructor or property and printed by ToString.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DeviceStatus
{
	public class EventIgnition
		: PPCCEvent
	{
		public bool IgnitionOn { get; set; }

		public EventIgnition()
		{
		}

		public EventIgnition(bool ignitionOn)
		{
			IgnitionOn = ignitionOn;
		}

		public override string ToString()
		{
			return "Ignition on: " + IgnitionOn;
		}
	}
}
