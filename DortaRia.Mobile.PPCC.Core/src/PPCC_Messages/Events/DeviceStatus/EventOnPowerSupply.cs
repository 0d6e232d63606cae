/*
 * Event carrying a power-supply flag, printed by ToString as "Device On Power Supply: True" or
 * "False".
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DeviceStatus
{
	public class EventOnPowerSupply
		: PPCCEvent
	{
		public bool OnPowerSupply { get; set; }

		public EventOnPowerSupply()
		{
		}

		public EventOnPowerSupply(
			bool onPowerSupply
			)
		{
			OnPowerSupply = onPowerSupply;
		}

		public override string ToString()
		{
			return string.Format("Device On Power Supply: {0}", OnPowerSupply);
		}
	}
}
