/*
 * Describes one data version that the server offers for a Typ and ExtID pair, including its
 * priority and the version it updates from.
 */
using System;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Common.DeviceDataUpdate
{
	[Serializable()]
	public class UpdateVersion
	{
		public VersionTyp Typ { get; set; }

		public int ExtID { get; set; }

		public int Version { get; set; }

		public DateTime LoadDate { get; set; }

		public int Priority { get; set; }

		public int UpdateFromVersion { get; set; }

		public string FileName { get; set; }

		/// <summary>
		/// True only when FileName is not null, so an entry without a file name counts as not
		/// included.
		/// </summary>
		public bool Included => FileName != null;

		/// <summary>
		/// True only when UpdateFromVersion is -1; a value such as 5 gives false.
		/// </summary>
		public bool IsInitialData => UpdateFromVersion == -1;
	}
}
