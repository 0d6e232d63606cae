using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tZKonditionen

namespace DortaRia.Core.FVDB.DBStructure
{   
    /// <summary>
    /// Column positions of a tZKonditionen record. options follows changeDate.
    /// </summary>
    public enum tZKonditionen
    {
        firmenID = 0,
        id = 1,
        kondi = 2,
        changeDate = 3,
        options = 4,
    }
}
