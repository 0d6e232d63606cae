using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tDeliveryAuthorization


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tDeliveryAuthorization record. skz comes after changeDate here.
    /// </summary>
    public enum tDeliveryAuthorization
    {
        deviceID = 0,
        sessID = 1,
        id = 2,
        state = 3,
        deviceDate = 4,
        changeDate = 5,
        skz = 6
    }
}
