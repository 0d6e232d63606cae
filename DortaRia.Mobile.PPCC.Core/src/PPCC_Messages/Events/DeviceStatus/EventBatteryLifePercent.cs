/*
 * Event carrying a battery level as a byte. The byte type admits 0 to 255, and nothing here clamps
 * the value to a percent range.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DeviceStatus
{
	public class EventBatteryLifePercent
		: PPCCEvent
	{
		public byte BatteryLifePercent { get; set; }

		public EventBatteryLifePercent()
		{
		}

		public EventBatteryLifePercent(
			byte batteryLifePercent
			)
		{
			BatteryLifePercent = batteryLifePercent;
		}

		public override string ToString()
		{
			return "Battery %: " + BatteryLifePercent;
		}
	}
}
