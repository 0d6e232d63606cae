/*
 * Decides from a device's operating system whether a live update is required: true for WinMobile,
 * false for Android.
 */
namespace DortaRia.Common.DeviceDataUpdate
{
	public static class DeviceOperatingSystemExtensions
	{
		public static bool RequiresLiveUpdate(this DeviceOperatingSystem operatingSystem)
		{
			return operatingSystem == DeviceOperatingSystem.WinMobile;
		}
	}
}
