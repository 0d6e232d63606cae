/*
 * Unit system for the truck settings, sent as 0 for English or 1 for Metric.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum Units
    {
        English,
        Metric
    }
}
