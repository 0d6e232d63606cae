/*
 * Reports true only for the Login, Logout and VehicleInspection groups; every other group,
 * including undefined values, returns false.
 */
namespace DortaRia.Common.DB.Enums
{
    public static class SafetyGroupExtensions
    {
        public static bool CheckedMeansTrue(this SafetyGroup safetyGroup)
        {
            return safetyGroup switch
            {
                SafetyGroup.Login or SafetyGroup.Logout or SafetyGroup.VehicleInspection => true,
                _ => false,
            };
        }
    }
}
