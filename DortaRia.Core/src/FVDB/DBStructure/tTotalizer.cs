using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTotalizer


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tTotalizer record. extID2 is at index 6, after changeDate.
    /// </summary>
    public enum tTotalizer
    {
        deviceID = 0,
        sessID = 1,
        id = 2,
        type = 3,
        extID = 4,
        changeDate = 5,
        extID2 = 6
    }
}
