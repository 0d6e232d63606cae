/*
 * Cost basis kinds: per hour, per distance unit or per route.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public enum OrtecCostSetType
    {
        perHour,
        perDistanceUnit,
        perRoute
    }
}
