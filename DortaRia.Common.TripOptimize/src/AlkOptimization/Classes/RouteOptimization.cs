/*
 * Route optimization mode, sent as 0 for None, 1 for Thruall or 2 for DestinationFixed.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum RouteOptimization
    {
        None,
        Thruall,
        DestinationFixed,
    }
}
