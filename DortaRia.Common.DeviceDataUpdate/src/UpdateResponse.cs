/*
 * The serializable reply to an UpdateRequest, with the result type, install type, port and the
 * versions to load. The EU_VDV region adds nullable fields that may be left unset.
 */
using System;
using System.Collections.Generic;

namespace DortaRia.Common.DeviceDataUpdate
{
	[Serializable()]
	public class UpdateResponse
	{
		public int DeviceID { get; set; }

		public DeviceInfo PreviousRegistration { get; set; }

		public ResponseType Type { get; set; }

		public DeviceInstallType DeviceType { get; set; }

		public int AppSpacePort { get; set; }


		public List<UpdateVersion> Versions { get; set; }

		#region EU_VDV


		public string CurrentDeviceSerialNr { get; set; }

		/// <summary>
		/// These nullable fields stay null when no value was set, unlike the plain int fields
		/// above.
		/// </summary>
		public int? CurrentSaleStart { get; set; }

		public int? CurrentSessionStart { get; set; }

		public DateTime? LastRegistrationDate { get; set; }
		#endregion
	}
}
