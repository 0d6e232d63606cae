/*
 * Numbers the 14 fields of a tTourAblauf record from zero. sessID at 1 and id at 2 precede tourID
 * at 3, unlike tTourAufbauPart, where tourID is 1.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTourAblauf


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tTourAblauf
    {
        deviceID = 0,
        sessID = 1,
        id = 2,
        tourID = 3,
        aufbauID = 4,
        typ = 5,
        extID1 = 6,
        extID2 = 7,
        extID3 = 8,
        fahrerID = 9,
        state = 10,
        workingdate = 11,
        skz = 12,
        changeDate = 13,
    }
}
