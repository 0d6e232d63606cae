namespace DortaRia.Common.DeviceDataUpdate
{
	/// <summary>
	/// Install type reported by the device and echoed in the response.
	/// </summary>
	public enum DeviceInstallType
	{
		Live,

		LiveCopy
	}
}
