/*
 * Sixteen tTourBeladungPart fields are numbered from zero. beladeID at 2 holds the slot
 * tTourBeladung uses for id, and kfzID through tankId follow changeDate at 12 to 15.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTourBeladungPart


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tTourBeladungPart
    {
        deviceID = 0,
        tourID = 1,
        beladeID = 2,
        pos = 3,
        artID = 4,
        menge = 5,
        ladenr = 6,
        mengeIst = 7,
        skz = 8,
        standVor = 9,
        standNach = 10,
        changeDate = 11,
        kfzID = 12,
        compartmentID = 13,
        compartmentInventoryAfter = 14,
        tankId = 15
    }
}
