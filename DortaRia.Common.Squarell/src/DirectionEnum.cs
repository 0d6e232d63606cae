/*
 * Two-valued direction flag: Forward is 0 and Reverse is 1.
 */
namespace DortaRia.Common.Squarell
{
    public enum DirectionEnum : int
    {
        Forward = 0,
        Reverse = 1
    }
}
