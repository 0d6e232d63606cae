/*
 * Internal event carrying a ConnexPort value, set by constructor or property. ToString shows it
 * after "Connex Port: ".
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Connex
{
	class EventConnexPortChange
		: PPCCEvent
	{
		public ConnexPort ConnexPort 
		{
			get; 
			set;
		}

		public EventConnexPortChange()
		{
		}

		public EventConnexPortChange(
			ConnexPort connexPort)
		{
			ConnexPort = connexPort;
		}

		public override string ToString()
		{
			return "Connex Port: " + ConnexPort;
		}
	}
}
