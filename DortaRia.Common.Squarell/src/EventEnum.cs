/*
 * Two-valued event flag: NoEvent is 0 and Event is 1.
 */
namespace DortaRia.Common.Squarell
{
    public enum EventEnum : int
    {
        NoEvent = 0,
        Event = 1
    }
}
