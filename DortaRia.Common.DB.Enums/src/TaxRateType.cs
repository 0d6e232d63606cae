namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Percent is zero, so an unset rate type means a percentage.
    /// </summary>
    public enum TaxRateType : byte
    {
        Percent = 0,
        PerQuantity = 1,
        // Names the code also uses for these values.
        PROZENT = Percent,
        EURO_KGL = PerQuantity,
    }
}
