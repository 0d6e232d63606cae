/*
 * Priority levels with lowercase names. Lowest is declared before low, so their indexes are 3 and
 * 4.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public enum OrtecPriorityType
    {
        highest,
        high,
        normal,
        lowest,
        low
    }
}
