/*
 * Numbers the 32 fields of a tVerkauf record from zero, 0 to 31 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVerkauf


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tVerkauf
    {
        deviceID = 0,
        /// <summary>
        /// id at 1 takes the slot that tVerkLog gives to verkaufID.
        /// </summary>
        id = 1,
        Belegnr = 2,
        firmenID = 3,
        kundenID = 4,
        kundenPos = 5,
        abladeID = 6,
        Belegart = 7,
        fahrerID = 8,
        Verkaufsdatum = 9,
        Wertex = 10,
        Wertmwst = 11,
        Wertin = 12,
        mwstCount = 13,
        articleCount = 14,
        DRUCKKZ = 15,
        Storno = 16,
        SKZ = 17,
        sessID = 18,
        tourverkauf = 19,
        belegTyp = 20,
        hauptBelegnr = 21,
        skonto = 22,
        WertinNoSk = 23,
        changeDate = 24,
        /// <summary>
        /// version is 25 here, after changeDate, while tVerkLog has it at 2. From bestellID at 26
        /// to sendEmail at 31, both enums give the same values.
        /// </summary>
        version = 25,
        bestellID = 26,
        zahlart = 27,
        validGpsPosition = 28,
        customerZahlKondi = 29,
        email     = 30,
        sendEmail = 31,
    }
}
