/*
 * Carries server-side info for the device: a serial number, two integer start values and two
 * optional dates, logged under server communication.
 */
using System;
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventDeviceServerInfo : PPCCEvent
	{
		public string Serial { get; set; }
		public int SaleStart { get; set; }
		public int SessionStart { get; set; }
		public DateTime? LastRegistrationDate { get; set; }
		public DateTime? EventDate { get; set; }

		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public override string ToString()
		{
			// Null dates format as empty text, so a missing LastRegistrationDate leaves nothing
			// after its equals sign.
			return string.Format("DeviceServerInfo: Serial={0}, SaleStart={1}, SessionStart={2}, LastRegistrationDate={3},EventDate={4}",
				Serial, SaleStart, SessionStart, LastRegistrationDate, EventDate);
		}
	}
}
