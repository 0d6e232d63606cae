using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSonderpreis


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSonderpreis record. lagerPreis and discount follow changeDate.
    /// </summary>
    public enum tSonderpreis
    {
         artID	= 0	,
         kundenID	= 1	,
         kundenPos	= 2	,
         preis	= 3	,
         changeDate	= 4	,
         lagerPreis	= 5	,
         discount = 6
    }
}
