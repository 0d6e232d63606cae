/*
 * Names the optimization service kinds that can be chosen.
 */
namespace DortaRia.Common.TripOptimize.DortaRiaOptimization
{
    public enum OptimizationServiceType
    {
        Simple,
        Optitool,
        Ortec,
        Alk,
        PELBENEX,
        PELBENEX_ETA
    }
}
