/*
 * Event carrying an odometer reading in kilometres as a double. ToString formats it with the
 * current culture, so the decimal separator can differ between devices.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox
{
	public class EventExternalBoxOdometer
		: PPCCEvent
	{
		public double OdometerKm { get; set; }

		public EventExternalBoxOdometer(
			double odometerKm
			)
		{
			OdometerKm = odometerKm;
		}

		public EventExternalBoxOdometer()
		{
		}

		public override string ToString()
		{
			return string.Format("Odometer {0} km", OdometerKm);
		}
	}
}
