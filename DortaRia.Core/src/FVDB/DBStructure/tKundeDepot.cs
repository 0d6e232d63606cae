using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKundeDepot


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tKundeDepot record. fromDate and price follow changeDate.
    /// </summary>
    public enum tKundeDepot
    {
         kundenID	= 0	,
         kundenPos	= 1	,
         artikelID	= 2	,
         mengeMax	= 3	,
         mengeIst	= 4	,
         changeDate	= 5	, 
         fromDate	= 6	, 
         price	= 7	, 
    }
}
