using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tShortMessageOptions


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tShortMessageOptions record. messageID is at index 1, ahead of id.
    /// </summary>
    public enum tShortMessageOptions
    {
         deviceID	= 0	,
         messageID	= 1	,
         id	= 2	,
         optiontext	= 3	,
         changeDate	= 4	,
    }
}
