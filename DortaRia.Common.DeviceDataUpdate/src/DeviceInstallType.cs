namespace DortaRia.Common.DeviceDataUpdate
{
	/// <summary>
	/// Install type reported by the device and echoed in the response.
	/// </summary>
	public enum DeviceInstallType
	{
		Live,

		LiveCopy,

		// Names the app uses for these values: a normal install, or a live copy of another device
		// (its serial number is kept).
		Normal = Live,
		Liveclone = LiveCopy
	}
}
