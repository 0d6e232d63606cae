using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tLadungItem

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tLadungItem record. ladungID is at index 2 in this table.
    /// </summary>
    public enum tLadungItem
    {
        deviceID = 0,
        sessID = 1,
        ladungID = 2,
        artikelItemID = 3,
        changeDate = 4
    }
}
