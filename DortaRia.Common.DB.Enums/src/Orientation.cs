/*
 * Two orientations; Vertical is zero, so it is the default value.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum Orientation
    {
        Vertical = 0,
        Horizontal = 1
    }
}
