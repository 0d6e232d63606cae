using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSVZDevice


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSVZDevice record. deviceID comes first, so each tSVZ column shifts up
    /// by one index.
    /// </summary>
    public
    enum tSVZDevice
    {
        deviceID = 0,
        id = 1,
        value = 2,
        changeDate = 3,
        resourceTextID = 4
    }
}
