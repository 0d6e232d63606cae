/*
 * Numbering starts at 1, so Hour24, Minutes and Hour12 are sent as 1, 2 and 3.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum TimeFormat
    {
        Hour24 = 1, Minutes, Hour12
    }
}
