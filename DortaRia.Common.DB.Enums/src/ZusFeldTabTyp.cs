/*
 * Table kinds stored as int: 1 to 4 and 7 to 9, with default variants at 11 to 19. Each default
 * value is its base plus ten, for example tVerkauf 4 and defaultTVerkauf 14.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ZusFeldTabTyp : int
    {
        /// <summary>
        /// No member has value 5, 6 or 10. defaultTLoadloc at 15 and defaultTZeiterfassung at 16
        /// have no base member ten below.
        /// </summary>
        tTourBeladungPart = 1,
        tLadung = 2,
        tBestellInfo = 3,
        tVerkauf = 4,
        tTourBeladungHead = 7,
        tBestellung=8,
        tTourBeladungPartPerProduct = 9,
        defaultTTourBeladungPart = 11,
        defaultTLadung = 12,
        defaultTBestellInfo = 13,
        defaultTVerkauf = 14,
        defaultTLoadloc = 15,
        defaultTZeiterfassung = 16,
        defaultTTourBeladungHead = 17,
        defaultTBestellung = 18,
        defaultTTourBeladungPartPerProduct = 19,
        // Names the code also uses for these values.
        zftTourLoadingParts = tTourBeladungPart,
        zftTourLoadingDifferences = tLadung,
        zftOrder = tBestellung,
        zftTourLoading = tTourBeladungHead,
        zftTourLoadingPartsDefault = defaultTTourBeladungPart,
        zftOrderItemsDefault = defaultTBestellInfo,
        zftOrderDefault = defaultTBestellung,
        zftLoadingLocDefault = defaultTLoadloc,
        zftTimeLogDefault = defaultTZeiterfassung,
        zftTourLoadingDefault = defaultTTourBeladungHead,
        zftTourLoadingPartPerProductDefault = defaultTTourBeladungPartPerProduct,
        zftTripInfo = 20,
    }
}
