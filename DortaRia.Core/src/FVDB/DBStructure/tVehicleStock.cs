using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVehicleStock

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tVehicleStock record. kfzID and compartmentID come first.
    /// </summary>
    public enum tVehicleStock
    {
        kfzID = 0,
        compartmentID = 1,
        exportDate = 2,
        artikelID = 3,
        quantity = 4,
        changeDate = 5
    }
}
