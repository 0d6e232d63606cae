using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tUllageChartProfileIncrements


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tUllageChartProfileIncrements record. UllageChartProfileID comes
    /// first.
    /// </summary>
    public enum tUllageChartProfileIncrements
    {
        UllageChartProfileID = 0,
        increment = 1,
        incrementVolume = 2,
        changeDate = 3
    }
}
