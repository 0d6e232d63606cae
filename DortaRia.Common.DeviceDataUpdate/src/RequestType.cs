/*
 * Tells the server whether a request registers the device, updates all data, or updates only
 * selected items.
 */
namespace DortaRia.Common.DeviceDataUpdate
{
	public enum RequestType
	{
		Register,

		UpdateAll,

		UpdateSelected
	}
}
