using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tFahrer


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tFahrer record. roles was appended last, at index 8.
    /// </summary>
    public enum tFahrer
    {
        id	= 0,	
        nummer	= 1,	
        name	= 2,	
        validDate	= 3,	
        passwd	= 4,	
        barcode	= 5,	
        changeDate	= 6,	
        cultureInfo	= 7,	
        roles = 8
    }
}
