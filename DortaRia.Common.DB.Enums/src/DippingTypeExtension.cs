/*
 * Returns true for both percent dipping types; every other type, including None, returns false.
 */
namespace DortaRia.Common.DB.Enums;

public static class DippingTypeExtension
{
    public static bool IsPercent(this DippingType dippingType)
    {
        return dippingType is DippingType.PercentWithDippingLabel or DippingType.PercentWithPercentageLabel;
    }
}
