/*
 * A serializable entry that a device sends for each data item, keyed by Typ and ExtID, giving the
 * installed and loaded version numbers and when the item was loaded.
 */
using System;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Common.DeviceDataUpdate
{
	[Serializable()]
	public class DeviceVersion
	{
		public VersionTyp Typ { get; set; }

		public int ExtID { get; set; }

		public int InstalledVersion { get; set; }

		public int LoadedVersion { get; set; }

		public DateTime LoadDate { get; set; }
	}
}
