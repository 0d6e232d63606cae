/*
 * Carries a device ID and two text fields from a previous registration, logged under the
 * server-communication category; ToString joins all three with commas and prints null texts as
 * empty.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventDevicePreviousRegistration : PPCCEvent
	{
		public int DeviceID { get; set; }
		public string Bezeichnung { get; set; }
		public string Kennzeichen { get; set; }

		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public override string ToString()
		{
			return "prev.Regist.: " + this.DeviceID.ToString() + ", " + this.Bezeichnung + ", " + this.Kennzeichen;
		}
	}
}
