/*
 * Numbers the eleven fields of a tSession record from zero, deviceID at 0 through serialNo at 10
 * with no gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSession


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tSession
    {
        deviceID = 0,
        id = 1,
        status = 2,
        workingDate = 3,
        deviceDate = 4,
        fahrerID = 5,
        info = 6,
        changeDate = 7,
        safetyresultID = 8,
        SKZ = 9,
        serialNo = 10
    }
}
