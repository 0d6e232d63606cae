using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKundeBarcode


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tKundeBarcode record, indexed from zero.
    /// </summary>
    public enum tKundeBarcode	
    {
	     kundenID	= 0	,
	     kundenPos	= 1	,
	     barcode	= 2	,
    }
}
