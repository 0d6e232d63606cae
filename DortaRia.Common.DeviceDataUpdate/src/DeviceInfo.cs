/*
 * A serializable record of a device's ID, Bezeichnung and Kennzeichen, which UpdateResponse
 * carries as PreviousRegistration.
 */
using System;

namespace DortaRia.Common.DeviceDataUpdate
{
	[Serializable()]
	public class DeviceInfo
	{
		public int DeviceID { get; set; }

		public string Bezeichnung { get; set; }

		public string Kennzeichen { get; set; }
	}
}
