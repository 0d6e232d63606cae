/*
 * Repeats the values of GPSQuality, 0, 1, 2 and 6, under Pascal-case names.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public enum GpsQuality
    {
        Invalid = 0,
        Gps = 1,
        Dgps = 2,
        Estimated = 6,
    }
}
