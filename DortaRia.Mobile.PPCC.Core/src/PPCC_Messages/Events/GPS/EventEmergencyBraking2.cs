/*
 * Carries two Gps2 positions, From and To, for a braking event; ToString returns only a fixed
 * label and shows neither position.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
	public class EventEmergencyBraking2 : PPCCEvent
	{
		public Gps2 From;
		public Gps2 To;

		public EventEmergencyBraking2(Gps2 from, Gps2 to)
		{
			this.From = from;
			this.To = to;
		}
		
		public EventEmergencyBraking2()
		{
			// nix
		}

		public override string ToString()
		{
			return "Brake ";
		}
	}
}
