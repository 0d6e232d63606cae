using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSafetyCheck


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSafetyCheck record, indexed from zero.
    /// </summary>
    public enum tSafetyCheck
    {
        id = 0,
        firmenID = 1,
        groupID = 2,
        extID = 3,
        text = 4,
        state = 5,
        changeDate = 6
    }
}
