/*
 * Implicit values 0 to 2; Unknown is zero and thus the default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum TimedRegionMappingState
    {
        Unknown,
        InsideOfRegion,
        OutsideOfRegion
    }
}
