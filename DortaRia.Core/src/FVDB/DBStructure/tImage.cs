using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tImage


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tImage record, indexed from zero.
    /// </summary>
    public enum tImage
    {
        
        id	= 0	,
        bw	= 1	,
        image	= 2	,
        changeDate	= 3	
    }
}
