/*
 * The serializable message a device sends to register or to request updates, with its ID, serial
 * number, install type, operating system and the versions it holds.
 */
using System;

namespace DortaRia.Common.DeviceDataUpdate
{
	[Serializable()]
	public class UpdateRequest
	{
		public int DeviceID { get; set; }

		public RequestType Type { get; set; }

		public string DeviceSerialNr { get; set; }

		public DeviceInstallType DeviceType { get; set; }

		public DeviceOperatingSystem OperatingSystem { get; set; }

		public DeviceVersion[] Versions { get; set; }
	}
}
