/*
 * Routing type, sent as 0 for Practical, 1 for Shortest or 2 for Fastest.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum RoutingType
    {
        Practical,
        Shortest,
        Fastest
    }
}
