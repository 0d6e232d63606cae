using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tCashBalanceDef

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tCashBalanceDef record, indexed from zero.
    /// </summary>
    public enum tCashBalanceDef
    {
        type = 0,
        id = 1,
        name = 2,
        nameResourceID = 3,
        extNr = 4,
        changeDate = 5
    }
}
