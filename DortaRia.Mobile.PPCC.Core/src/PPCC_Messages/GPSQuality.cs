/*
 * GPS fix quality codes 0, 1, 2 and 6; 3 to 5 have no member.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public enum GPSQuality
    {
        Invalid = 0,
        GPS = 1,
        DGPS = 2,
        Estimated = 6
    }
}
