using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tLoadLocationTank

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tLoadLocationTank record, indexed from zero.
    /// </summary>
    public enum tLoadLocationTank
    {
         id= 0,
         loadLocationID = 1,
         tankID = 2,
         artikelID = 3,
         barcode = 4,
         changeDate = 5
    }
}
