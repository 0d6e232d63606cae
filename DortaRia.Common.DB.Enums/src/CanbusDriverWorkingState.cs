/*
 * Working states are 0–3; 6 and 7 mark error or unavailable.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum CanbusDriverWorkingState
    {
        Rest = 0,
        DriverAvailable = 1,
        Work = 2,
        Drive = 3,
        Error = 6,
        NotAvailable = 7
    }
}
