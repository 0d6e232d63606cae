/*
 * Names the three temperature scales used for unit conversion; Celsius is the default.
 */
namespace DortaRia.Mobile.Ppcc.Core.Helper.UnitConversion
{
    public enum Temperature
    {
        Celsius,
        Fahrenheit,
        Kelvin
    }
}
