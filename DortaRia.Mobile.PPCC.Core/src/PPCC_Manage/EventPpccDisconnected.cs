/*
 * Event type with no data of its own beyond its PPCCEvent base.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
	public class EventPpccDisconnected
		: PPCCEvent
	{
		
	}
}
