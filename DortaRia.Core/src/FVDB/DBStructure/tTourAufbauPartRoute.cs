/*
 * Names the ten fields of a tTourAufbauPartRoute record by zero-based position. aufbauPos at 3
 * matches the slot pos has in tTourAufbauPart, and this enum has no changeDate member.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTourAufbauPartRoute


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tTourAufbauPartRoute
    {
         deviceID	= 0	,
         tourID	= 1	,
         aufbauID	= 2	,
         aufbauPos	= 3	,
         name	= 4	,
         distanceMeters	= 5	,
         durationSeconds	= 6	,
         description	= 7	,
         coordinates = 8,
         deleted	= 9	,
    }
}
