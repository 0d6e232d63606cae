using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tDeviceTrailerSetup


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tDeviceTrailerSetup record, indexed from zero.
    /// </summary>
    public enum tDeviceTrailerSetup
    {
        deviceID = 0,
        trailerKfzID = 1,
        sequenceNo = 2,
        changeDate = 3,
    }
}
