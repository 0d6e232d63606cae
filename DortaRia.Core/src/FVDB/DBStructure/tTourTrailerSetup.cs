using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTourTrailerSetup


namespace DortaRia.Core.FVDB.DBStructure
{ 
    /// <summary>
    /// Column positions of a tTourTrailerSetup record. tourID is at index 1, ahead of trailerKfzID.
    /// </summary>
    public enum tTourTrailerSetup
    {
        deviceID = 0,
        tourID = 1,
        trailerKfzID = 2,
        sequenceNo = 3,
        changeDate = 4,
    }
}
