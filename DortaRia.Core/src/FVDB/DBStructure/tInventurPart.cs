/*
 * Numbers the 13 fields of a tInventurPart record from zero. inventurID at 2 stands where
 * tInventur keeps id, and pos at 3 follows it.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tInventurPart


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tInventurPart
    {
        deviceID = 0,
        tourID = 1,
        inventurID = 2,
        pos = 3,
        artID = 4,
        artNr = 5,
        kurzBez = 6,
        bez = 7,
        mengenEinheit = 8,
        standSoll = 9,
        standIst = 10,
        info = 11,
        changeDate = 12
    }
}
