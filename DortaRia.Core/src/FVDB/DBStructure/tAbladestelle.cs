/*
 * Twenty-nine names numbered 0 to 28 by position, kundenID first and DipRequired last. Code using
 * the numbers depends on this order, so new names go at the end.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAbladestelle
    {
        kundenID,
        kundenPos,
        id,
        Name,
        Name2,
        Adresse,
        PLZ,
        Ort,
        tankgroesse,
        tanknr,
        latitude,
        longitude,
        geoStatus,
        changeDate,
        tankCheck,
        tankFuellgrenze,
        tankInfo,
        ortsteil,
        bundesland,
        maxGpsPointDist,
        plzStr,
        taxGroup,
        taxID,
        artikelID,
        sourceType,
        barcode,
        ullageChartProfileID,
        LastDeliveryCustomerPos,
        DipRequired,
    }
}
