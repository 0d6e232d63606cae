/*
 * Maps each dip measuring kind to the unit label its value is entered in. The label text comes
 * from the app's message texts.
 */
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.Utils
{
    /// <summary>
    /// Integration and both percent kinds share the percent label. Any value not listed falls to
    /// the empty string, so callers can show the value with no unit.
    /// </summary>
    public static class DippingTypeExtensions
    {
        /// <summary>The unit a dip of the kind is entered in (empty for none).</summary>
        public static string GetDippingUnit(this DippingType dippingType) => dippingType switch
        {
            DippingType.Inch => TextMsgNg.OrderProductDetail_dippingUnit_Inch,
            DippingType.Centimeter => TextMsgNg.OrderProductDetail_dippingUnit_Centimeter,
            DippingType.Litres => TextMsgNg.OrderProductDetail_dippingUnit_Litres,
            DippingType.Gallons => TextMsgNg.OrderProductDetail_dippingUnit_Gallons,
            DippingType.PercentWithDippingLabel or DippingType.PercentWithPercentageLabel or DippingType.Integration
                => TextMsgNg.OrderProductDetail_dippingUnit_Percent,
            _ => string.Empty,
        };
    }
}
