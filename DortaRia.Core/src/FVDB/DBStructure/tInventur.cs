/*
 * Names the 23 fields of a tInventur record by zero-based position, from deviceID at 0 to
 * changeDate at 22 with no gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tInventur


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tInventur
    {
        /// <summary>
        /// deviceID, tourID and id take 0 to 2 in the same order as in tBestellung. tInventurPart
        /// repeats deviceID and tourID at 0 and 1.
        /// </summary>
        deviceID = 0,
        tourID = 1,
        id = 2,
        loadlocID = 3,
        kundenID = 4,
        kundenPos = 5,
        abladeID = 6,
        typ = 7,
        firmenID = 8,
        fahrerID = 9,
        nr = 10,
        name = 11,
        name2 = 12,
        adresse = 13,
        plz = 14,
        ort = 15,
        landID = 16,
        inventurDate = 17, 
        info = 18, 
        kommentar = 19, 
        state = 20, 
        skz = 21, 
        changeDate = 22,
    }
}
