using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKundenInfo


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tKundenInfo record, indexed from zero.
    /// </summary>
    public enum tKundenInfo	
    {
         kundenID		= 0	,
         kundenPos		= 1	,
         info		= 2	,
         changeDate	= 3	,
    }
}
