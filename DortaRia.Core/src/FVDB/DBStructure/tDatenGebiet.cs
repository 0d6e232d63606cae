using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tDatenGebiet


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tDatenGebiet record, indexed from zero.
    /// </summary>
    public
    enum tDatenGebiet
    {
         id	= 0	,
         name	= 1	,
         changeDate	= 2	,
    }
}
