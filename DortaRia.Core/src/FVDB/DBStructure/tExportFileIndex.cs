using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tExportFileIndex


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tExportFileIndex record. This table starts with sessID and has no
    /// deviceID column.
    /// </summary>
    public enum tExportFileIndex
    {
        sessID	= 0,	
        typ	= 1,	
        version	= 2,	
        id	= 3,	
        id2	= 4,	
        id3	= 5	,
    }
}
