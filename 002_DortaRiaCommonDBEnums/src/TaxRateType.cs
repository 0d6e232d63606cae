namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Percent is zero, so an unset rate type means a percentage.
    /// </summary>
    public enum TaxRateType : byte
    {
        Percent = 0,
        PerQuantity = 1
    }
}
