using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVersion


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tVersion record. This table has loadDate and no changeDate column.
    /// </summary>
    public enum tVersion
    {
        typ = 0,
        gebietID = 1,
        version = 2,
        loadDate = 3
    }
}
