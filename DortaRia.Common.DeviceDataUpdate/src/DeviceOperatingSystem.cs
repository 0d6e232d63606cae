/*
 * Lists the operating systems a device reports in an UpdateRequest; only WinMobile needs a live
 * update.
 */
namespace DortaRia.Common.DeviceDataUpdate
{
	public enum DeviceOperatingSystem
	{
		WinMobile,

		Android
	}
}
