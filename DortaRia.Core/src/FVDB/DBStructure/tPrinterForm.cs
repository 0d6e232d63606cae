using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tPrinterForm


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tPrinterForm record. cultureInfo follows changeDate.
    /// </summary>
    public enum tPrinterForm
    {
        id = 0,
        firmenID = 1,
        belegTyp = 2,
        formatLine = 3,
        changeDate = 4,
        cultureInfo = 5
    }
}
