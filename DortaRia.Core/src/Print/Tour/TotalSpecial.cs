/*
 * Enum with one member, so HandlingType is value 0 and the default.
 */
namespace DortaRia.Core.Print.Tour
{
    public enum TotalSpecial
    {
        HandlingType
    }
}
