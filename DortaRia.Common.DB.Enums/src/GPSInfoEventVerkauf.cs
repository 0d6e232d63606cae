/*
 * Outcome stored as 1 or 2; 0 names no member.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum GPSInfoEventVerkauf
    {
        Finished = 1,

        Cancelled = 2
    }
}
