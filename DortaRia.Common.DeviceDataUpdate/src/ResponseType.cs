/*
 * The outcome of a request, as carried in UpdateResponse.Type: Ok or Error.
 */
namespace DortaRia.Common.DeviceDataUpdate
{
	public enum ResponseType
	{
		Ok,

		Error
	}
}
