using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tFakturatext


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tFakturatext record. Each value is a column index starting at zero.
    /// </summary>
    public enum tFakturatext
    {
         gebietID	= 0	,
         firmenID	= 1	,
         belegart	= 2	,
         zeile	= 3	,
         text	= 4	,
         changeDate	= 5	,
    }
}
