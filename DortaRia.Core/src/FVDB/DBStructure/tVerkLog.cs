/*
 * Maps the 32 fields of a tVerkLog record to zero-based positions, 0 to 31 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVerkLog


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tVerkLog
    {
        deviceID = 0,
        verkaufID = 1,
        /// <summary>
        /// version sits at 2 here but at 25 in tVerkauf, so Belegnr through tourverkauf are one
        /// place later than in tVerkauf. For example, kundenID is 5 here and 4 there.
        /// </summary>
        version = 2,
        Belegnr = 3,
        firmenID = 4,
        kundenID = 5,
        kundenPos = 6,
        abladeID = 7,
        Belegart = 8,
        fahrerID = 9,
        Verkaufsdatum = 10,
        Wertex = 11,
        Wertmwst = 12,
        Wertin = 13,
        mwstCount = 14,
        articleCount = 15,
        DRUCKKZ = 16,
        Storno = 17,
        SKZ = 18,
        sessID = 19,
        tourverkauf = 20,
        /// <summary>
        /// hauptBelegnr at 21 and belegTyp at 22 are in the opposite order to tVerkauf, where
        /// belegTyp is 20 and hauptBelegnr is 21.
        /// </summary>
        hauptBelegnr = 21,
        belegTyp = 22,
        skonto = 23,
        WertinNoSk = 24,
        changeDate = 25,
        bestellID = 26,
        zahlart = 27,
        validGpsPosition = 28,
        customerZahlKondi = 29,
        email     = 30,
        sendEmail = 31,
    }
}
