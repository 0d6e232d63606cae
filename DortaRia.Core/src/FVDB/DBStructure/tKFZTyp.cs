using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKFZTyp


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tKFZTyp record, indexed from zero.
    /// </summary>
    public enum tKFZTyp
    {
        id = 0,
        name = 1,
        changeDate = 2,
    }
}
