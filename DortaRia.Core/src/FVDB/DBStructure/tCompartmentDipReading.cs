using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tCompartmentDipReading


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tCompartmentDipReading record. Values are column indexes, starting at
    /// zero.
    /// </summary>
    public enum tCompartmentDipReading
    {
        deviceID	= 0,	
        sessID	= 1,	
        id	= 2,	
        tourID	= 3,	
        type	= 4,	
        extID	= 5,	
        changeDate	= 6,	
    }
}
