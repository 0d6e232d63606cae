/*
 * Hazardous material category, serialized as its index from None = 0 to Radioactive = 6.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum HazMatType
    {
        None,
        General,
        Caustic,
        Explosives,
        Flammable,
        Inhalants,
        Radioactive
    }
}
