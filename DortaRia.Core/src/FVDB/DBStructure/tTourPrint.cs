using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTourPrint


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tTourPrint record, indexed from zero.
    /// </summary>
    public enum tTourPrint
    {
         deviceID	= 0	,
         tourID	= 1	,
         printtext	= 2	,
         printdata	= 3	,
         changeDate	= 4	,
    }
}
