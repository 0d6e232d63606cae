/*
 * Event type wrapping an Exception object in a settable property.
 */
using System;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
	public class EventPpccConnectionException
		: PPCCEvent
	{
		public Exception Exception { get; set; }
	}
}
