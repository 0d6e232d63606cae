using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSafetysum


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSafetySum record, indexed from zero.
    /// </summary>
    public enum tSafetySum
    {
        firmenID=0,
	    groupID=1,
	    textID=2,
	    typ=3,
	    extID=4,
	    state=5,
	    changeDate=6
    }
}
