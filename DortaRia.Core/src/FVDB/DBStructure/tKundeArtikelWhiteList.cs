using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKundeArtikelWhiteList


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tKundeArtikelWhiteList record. Unlike the blacklist, typ comes first,
    /// so kundenID is at index 1 here.
    /// </summary>
    public enum tKundeArtikelWhiteList
    {
        typ	= 0	,
        kundenID	= 1	,
        kundenPos	= 2	,
        abladeID	= 3	,
        artikelID	= 4	,
        deleted	= 5	,
        changeDate	= 6	,
        preisGrp	= 7	,
    }
}
