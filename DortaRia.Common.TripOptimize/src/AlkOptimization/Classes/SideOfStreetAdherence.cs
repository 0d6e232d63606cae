/*
 * Side-of-street level, sent as its index from Off = 0 to StronglyAdhere = 6.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum SideOfStreetAdherence
    {
        Off,
        Minimal,
        Moderate,
        Average,
        Strict,
        Adhere,
        StronglyAdhere
    }
}
