using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tExportFile


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tExportFile record, indexed from zero.
    /// </summary>
    public enum tExportFile
    {
        deviceID	= 0,	
        sessID	= 1,	
        typ	= 2,	
        version	= 3,	
        state	= 4,	
        expDate	= 5,	
        changeDate	= 6,	
    }
}
