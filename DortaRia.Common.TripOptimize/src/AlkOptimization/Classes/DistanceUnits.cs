/*
 * Distance unit for the route, sent as 0 for Miles or 1 for Kilometers.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum DistanceUnits
    {
        Miles,
        Kilometers
    }
}
