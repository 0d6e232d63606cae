/*
 * Two states stored as 1 and 2; 0 is neither of them.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum GPSInfoEventOnOff
    {
        On = 1,
        Off = 2
    }
}
