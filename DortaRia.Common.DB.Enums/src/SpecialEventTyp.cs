/*
 * Three special event kinds from one; zero is not defined.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum SpecialEventTyp
    {
        SinglePoint = 1,
        RangeOverlay = 2,
        RangeIndependent = 3
    };
}
