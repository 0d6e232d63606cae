using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKundeArtikelBlackList


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tKundeArtikelBlackList record, indexed from zero.
    /// </summary>
    public enum tKundeArtikelBlackList
    {
         kundenID	= 0	,
         kundenPos	= 1	,
         artikelID	= 2	,
         deleted	= 3	,
         changeDate	= 4	,
    }
}
