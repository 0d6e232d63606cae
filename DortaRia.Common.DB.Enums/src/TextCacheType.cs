/*
 * None is zero, and TripRoutePointToPoint takes one implicitly.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum TextCacheType
    {
        None = 0,
        TripRoutePointToPoint
    }
}
