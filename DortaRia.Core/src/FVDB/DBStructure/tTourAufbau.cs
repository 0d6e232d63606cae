using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTourAufbau


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tTourAufbau record. sortierung follows changeDate, at index 5.
    /// </summary>
    public enum tTourAufbau
    {
         deviceID	= 0	,
         tourID	= 1	,
         id	= 2	,
         state	= 3	,
         changeDate	= 4	,
         sortierung	= 5	,
}
}
