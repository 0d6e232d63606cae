/*
 * Box edge placements with explicit values, so reordering the members leaves their numbers
 * unchanged.
 */
namespace DortaRia.Core.Print.Parsing
{
    public enum BoxThicknessType
    {
        Inner = 105,
        Outer = 111,
        Center = 99
    }
}
