using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSafetyCheckTxt


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSafetyCheckTxt record. firmenID precedes id here, unlike
    /// tSafetyCheck.
    /// </summary>
    public enum tSafetyCheckTxt
    {
        firmenID = 0,
        id = 1,
        groupID = 2,
        text = 3,
        state = 4,
        changeDate = 5,
        textResourceID = 6
    }
}
