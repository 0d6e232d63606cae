/*
 * Three maneuver levels from 1 to 3; zero is undefined.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum StarlinkManeuverLevel
    {
        Normal = 1,
        Warning = 2,
        Dangerous = 3
    };
}
