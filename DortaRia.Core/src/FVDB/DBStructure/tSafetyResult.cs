/*
 * Maps the 14 fields of a tSafetyResult record to zero-based positions. The member Checked at 11
 * is capitalised, which keeps it distinct from the C# keyword checked.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSafetyResult


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tSafetyResult
    {
        deviceID = 0,
        sessID = 1,
        id = 2,
        firmenID = 3,
        fahrerID = 4,
        groupID = 5,
        extID = 6,
        extID2 = 7,
        extID3 = 8,
        workingDate = 9,
        changeDate = 10,
        Checked = 11,
        info = 12,
        SKZ = 13
    }
}
