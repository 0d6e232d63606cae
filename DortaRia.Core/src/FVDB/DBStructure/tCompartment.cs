using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tCompartment


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tCompartment record, indexed from zero.
    /// </summary>
    public enum tCompartment
    {
        setID	= 0,	
        id	= 1,	
        capacity	= 2,	
        changeDate	= 3,	
    }
}
