/*
 * Numbering starts at 1, so Exact through Fail serialize as 1 to 4.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum GeocodingConfidenceThreshold
    {
        Exact = 1,
        Good,
        Uncertain,
        Fail
    }
}
