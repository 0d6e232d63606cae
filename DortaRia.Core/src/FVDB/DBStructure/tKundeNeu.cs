/*
 * Numbers the 14 fields of a tKundeNeu record from zero. kundenID is 3 here, after verkaufID,
 * verkaufVersion and deviceID, whereas tKunde puts its id at 0.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKundeNeu


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tKundeNeu
    {
         verkaufID	= 0	,
         verkaufVersion	= 1	,
         deviceID	= 2	,
         kundenID	= 3	,
         kundenPos	= 4	,
         Nr	= 5	,
         Name1	= 6	,
         Name2	= 7	,
         Name3	= 8	,
         adr	= 9	,
         ort	= 10	,
         plz	= 11	,
         info = 12,
         changeDate	= 13	,
    }
}
