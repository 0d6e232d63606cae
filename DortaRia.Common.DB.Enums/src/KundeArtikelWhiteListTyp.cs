/*
 * Byte-backed list kinds 1 to 7; each value is a single kind, not a combinable flag.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum KundeArtikelWhiteListTyp : byte
    {
        Empties = 1,
        AvailableProductForLoading = 2,
        AvailableProductForDelivery = 3,
        DefaultProductForDelivery = 4,
        MandatoryRegFeeWithBulkProductTax = 5,
        MandatoryRegFeeWithOwnTax = 6,
        LowVolumeFee = 7,
    }
}
