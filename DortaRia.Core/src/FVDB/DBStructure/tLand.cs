using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tLand


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tLand record, indexed from zero.
    /// </summary>
    public enum tLand
    {
         id	= 0	,
         kurz	= 1	,
         name	= 2	,
         changeDate	= 3	,
    }
}
