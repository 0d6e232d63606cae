/*
 * Single interface kind at 1; the default 0 is unnamed.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum InterfaceType
    {
        Enterprise = 1,
    }
}
