/*
 * Three shapes numbered implicitly 0 to 2; Rectangular is the default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum Shape
    {
        Rectangular,
        Oval,
        Cylindrical
    }
}
