using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tDortaRiaModules


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tDortaRiaModules record, indexed from zero.
    /// </summary>
    public enum tDortaRiaModules
    {
        moduleID = 0,
        moduleName = 1,
        enabled = 2,
        changeDate = 3,
    }
}
