/*
 * Maps the 18 fields of a tGPSInfo record to zero-based positions, 0 to 17 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tGPSInfo


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tGPSInfo
    {
         deviceID	= 0	,
         id	= 1	,
         sessID	= 2	,
         typ	= 3	,
         extID1	= 4	,
         extID2	= 5	,
         extID3	= 6	,
         fahrerID	= 7	,
         kmStand	= 8	,
         SKZ	= 9	,
         deviceDate	= 10	,
         changeDate	= 11	,
		 gpsDate = 12,
		 gpsLat = 13,
		 gpsLon = 14,
		 kmStandCalc = 15,
         /// <summary>
         /// tourID at 16 and extID4 at 17 come after the gps and kmStandCalc fields. As a result,
         /// extID4 is not next to extID1 to extID3, which sit at 4 to 6.
         /// </summary>
         tourID	= 16	,
         extID4	= 17
    }
}
