/*
 * Movement stages numbered 1 to 4; 0 matches no member.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum GPSInfoEventMovement
    {
        EnRoute = 1,
        Arrived = 2,
        Cancelled = 3,
        Finished = 4
    }
}
