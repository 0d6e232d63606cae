/*
 * Event type carrying a PPCCVersion in a settable Version property.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
	public class EventPpccConnected
		: PPCCEvent
	{
		public PPCCVersion Version { get; set; }
	}
}
