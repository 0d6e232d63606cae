/*
 * Gives each field of a tBestellInfo record a name whose value is its zero-based position. The
 * values run without gaps from deviceID at 0 to deliveryAuthTankNr at 27, so the record has 28
 * positions.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tBestellInfo


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tBestellInfo
    {
        deviceID = 0,
        tourID = 1,
        id = 2,
        eintrag = 3,
        artikelID = 4,
        preis = 5,
        menge = 6,
        MengenEinheit = 7,
        proMenge = 8,
        einheitDiff = 9,
        rabatt = 10,
        text = 11,
        changeDate = 12,
        /// <summary>
        /// The minder fields alternate Grenze and Zuschlag for levels 1 and 2. Level 3 has only
        /// minderGrenze3 at 17, so verkLinieEintrag follows directly at 18.
        /// </summary>
        minderGrenze1 = 13,
        minderZuschlag1 = 14,
        minderGrenze2 = 15,
        minderZuschlag2 = 16,
        minderGrenze3 = 17,
        verkLinieEintrag = 18,
        tanknr = 19,
        abgabetyp = 20,
        mwst = 21,
        extNr1 = 22,
        druckInfo = 23,
        productName = 24,
        fillType = 25,
        originalOrderedQty = 26,
        deliveryAuthTankNr = 27,
    }
}
