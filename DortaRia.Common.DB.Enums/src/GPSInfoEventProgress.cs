/*
 * Progress states 1 to 7; there is no 0 member, so the default value is unnamed.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum GPSInfoEventProgress
    {
        Started = 1,
        Finished = 2,
        Continued = 3,
        AutomaticTourClosed = 4,
        Arrived = 5,
        Cancelled = 6,
        Skipped = 7
    }
}
