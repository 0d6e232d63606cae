/*
 * Forty-two names numbered 0 to 41 in declaration order, id first and containerQty last. Each
 * value is its position, so adding a name anywhere but the end shifts every later one; for
 * example, changeDate is 26 and typ is 27.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikel
    {
        id,
        artNr,
        firmenID,
        kurzBez,
        bez,
        gesperrt,
        folgeart,
        transportart,
        gegenart,
        selectart,
        liquid,
        preis,
        MwSt,
        proMenge,
        MengenEinheit,
        folgeIsInfoArt,
        pricechange,
        maxRabatt,
        gesgewicht,
        fuellgewicht,
        noLager,
        faktorID,
        folgeartUseGewicht,
        leergut,
        inhaltsArt,
        skonto,
        changeDate,
        typ,
        transportMenge,
        adrID,
        isSetHead,
        folgeartFaktor,
        prodGrp,
        color,
        taxID,
        temperatureCompensated,
        nameEditable,
        lagerPreis,
        weightingFactor,
        quantityDecimalPlaces,
        maxAllowedQty,
        containerQty,
    }
}
