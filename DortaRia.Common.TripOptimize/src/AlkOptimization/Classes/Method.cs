/*
 * Numbering starts at 1, so Optimize is sent as 1 and ETA as 2.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum Method
    {
        Optimize = 1,
        ETA
    }
}
