using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tService
namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tService record. Five generic value columns follow aktion.
    /// </summary>
    public enum tService
    {
        aktion = 0,
        wert1 = 1,
        wert2 = 2,
        wert3 = 3,
        wert4 = 4,
        wert5 = 5,
        changeDate = 6
    }
}
