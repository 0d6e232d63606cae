/*
 * Class override choices, serialized by index from None = 0 to 3.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum ClassOverrides
    {
        None,
        FiftyThreeFoot,
        NationalNetwork,
        FiftyThreeFootAndNationalNetwork
    }
}
