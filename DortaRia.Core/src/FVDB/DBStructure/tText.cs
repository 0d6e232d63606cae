using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tText

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tText record, indexed from zero.
    /// </summary>
    public enum tText
    {
        id = 0,
        text = 1,
        changeDate = 2
    }
}
