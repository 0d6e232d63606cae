namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Stored as a byte, so values must stay within 0 to 255.
    /// </summary>
    public enum BestellInfoFillType : byte
    {
        Unknown = 0,
        Full = 1,
        OrderedQuantity = 2,
        // Names the code also uses for these values.
        OrderedQuantityOnly = OrderedQuantity,
        NoMeasuringSystemOrder = 3,
        QuantityAndPresetFromRegisteredQuantity = 4,
    }
}
