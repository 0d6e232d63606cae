using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKundenInfoLog


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tKundenInfoLog record. changeDate is at index 2, ahead of fahrerID and
    /// info.
    /// </summary>
    public enum tKundenInfoLog	
    {
       kundenID			= 0	,
       kundenPos		= 1	,
       changeDate		= 2	,
       fahrerID			= 3	,
       info				= 4	,
    }
}
