/*
 * Gives the 34 fields of a tVerkLinieLog record their zero-based positions, 0 to 33 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVerkLinieLog

namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tVerkLinieLog
    {
        deviceID = 0,
        verkaufID = 1,
        eintrag = 2,
        /// <summary>
        /// version at 3 and PreisIncl at 7 have no match in tVerkauflinie, so each shared field
        /// here sits one or two places later. Menge is 4 there and 5 here, Text is 7 there and 9
        /// here, and tankFull is 31 there and 33 here.
        /// </summary>
        version = 3,
        artID = 4,
        Menge = 5,
        Preis = 6,
        PreisIncl = 7,
        Rabatt = 8,
        Text = 9,
        SKZ = 10,
        peilungStart = 11,
        peilungEnde = 12,
        rechData = 13,
        tanknr = 14,
        skonto = 15,
        temperatur = 16,
        changeDate = 17,
        avgTemp = 18,
        volumen15Grad = 19,
        dichte15Grad = 20,
        eingabeTyp = 21,
        mwst = 22,
        msStartDate = 23,
        msEndDate = 24,
        msReceiptID = 25,
        taxGroup = 26,
        taxID = 27,
        grossQuantity = 28,
        startDate = 29,
        customerContractID = 30,
        remainingContractQuantity = 31,
        UnloadPointCustomerPos = 32,
        tankFull = 33
    }
}
