/*
 * Numbers the eleven fields of a tDeviceTrailerSetupLog record from zero. trailerKfzID and
 * sequenceNo sit at 4 and 5 here, not at 1 and 2 as in tDeviceTrailerSetup.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tDeviceTrailerSetupLog


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tDeviceTrailerSetupLog
    {
        deviceID = 0,
        sessID = 1,
        id = 2,
        deviceDate = 3,
        trailerKfzID = 4,
        sequenceNo = 5,
        tourID = 6,
        bestellID = 7,
        changeDate = 8,
        skz = 9,
        state = 10
    }
}
