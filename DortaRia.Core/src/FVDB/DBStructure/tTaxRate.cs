using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTaxRate




namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tTaxRate record. taxGroup precedes id, at index 0.
    /// </summary>
    public enum tTaxRate
    {
        taxGroup = 0,
        id = 1,
        rate = 2,
        type = 3,
        description = 4,
        taxClass = 5,
        sequence = 6,
        changeDate = 7,
    }
}
