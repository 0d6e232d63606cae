using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tPrinterFormAttributes


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tPrinterFormAttributes record. keyword comes first, at index 0.
    /// </summary>
    public enum tPrinterFormAttributes
    {
        keyword = 0,
        firmenID = 1,
        belegTyp = 2,
        val = 3,
        bold = 4,
        italic = 5,
        underline = 6,
        kommastellen = 7,
        changeDate = 8
    }
}
