/*
 * Maps the eleven fields of a tTourAufbauPart record to zero-based positions. sortierung and state
 * at 9 and 10 come after changeDate at 8.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTourAufbauPart


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tTourAufbauPart
    {
         deviceID	= 0	,
         tourID	= 1	,
         aufbauID	= 2	,
         pos	= 3	,
         typ	= 4	,
         extID	= 5	,
         gesperrt	= 6	,
         freischaltTyp	= 7	,
         changeDate	= 8	,
         sortierung = 9,
         state = 10,
    }
}
