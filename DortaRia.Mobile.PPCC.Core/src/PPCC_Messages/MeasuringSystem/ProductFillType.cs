using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    /// <summary>
    /// Combine members with bitwise OR; None must stay zero for flag tests.
    /// </summary>
    [Flags]
    public enum ProductFillType
    {
        None = 0,

        SetProduct = 1,
        SetQuantity = 2,

        /// <summary>
        /// Full shares value 1 with SetProduct, so the two cannot be told apart.
        /// </summary>
        Full = SetProduct,

        /// <summary>
        /// OrderedQuantity equals 3, both bits set.
        /// </summary>
        OrderedQuantity = SetProduct | SetQuantity,

        // Names the app uses for the order's register fill type (BestellInfoFillType): no register
        // order, the product with the ordered quantity only, or product and preset quantity.
        NoMeasuringSystemOrder = None,
        OrderedQuantityOnly = SetProduct,
        QuantityAndPresetFromRegisteredQuantity = OrderedQuantity
    }
}
