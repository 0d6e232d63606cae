/*
 * Tour points at which a location event is logged, numbered 1 to 7 without gaps.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum GPSInfoEventLocation
    {
        TourStart = 1, //touradresse wurden geändert, positionsmindestabstand wurde überschritten
        TourEnd = 2,
        LoadingStart = 3,
        LoadingArrived = 4,
        OrderArrived = 5,
        AddTrailer = 6,
        RemoveTrailer = 7
    }
}
