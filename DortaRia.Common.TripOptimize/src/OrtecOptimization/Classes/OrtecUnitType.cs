/*
 * Three generic unit kinds, from unit1 to unit3.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public enum OrtecUnitType
    {
        unit1,
        unit2,
        unit3
    }
}
