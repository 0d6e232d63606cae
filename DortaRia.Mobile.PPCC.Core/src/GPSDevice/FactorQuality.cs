/*
 * Orders distance levels from DistanceStart at 0 up to Distance100000KM at 7, so comparing values
 * follows the distances.
 */
namespace DortaRia.Mobile.Ppcc.Core.GPSDevice
{
    public enum FactorQuality
    {
        DistanceStart = 0,
        Distance100KM = 1,
        Distance500KM = 2,
        Distance1000KM = 3,
        Distance5000KM = 4,
        Distance10000KM = 5,
        Distance50000KM = 6,
        Distance100000KM = 7
    }
}
