/*
 * Two statistics levels; Default is zero and GeoAreaChange is one.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum StatisticsLevelType
    {
        Default,
        GeoAreaChange
    }
}
