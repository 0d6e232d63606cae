/*
 * Selectable device columns; VehicleNumber and DeviceName reuse the earlier numbers.
 */
namespace DortaRia.Core.ViewContracts.Data
{
	public enum DeviceSelectionColumn
	{
		Id = 0,
		VehicleNr = 1,
		VehicleName = 2,
		LicensePlate = 3,
		VehicleNumber = VehicleNr,
		DeviceName = VehicleName
	}
}
