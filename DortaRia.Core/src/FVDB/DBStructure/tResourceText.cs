using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tResourceText


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tResourceText record, indexed from zero.
    /// </summary>
    public enum tResourceText
    {
           id	= 0	,
           cultureInfo	= 1	,
           text	= 2	,
           typ	= 3	,
           changeDate	= 4	,
    }
}
