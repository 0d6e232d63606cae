/*
 * Names the 18 fields of a tZeiterfassung record by zero-based position, 0 to 17 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tZeiterfassung


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tZeiterfassung
    {
        deviceID = 0,
        sessID = 1,
        id = 2,
        typ = 3,
        zeitID = 4,
        beginn = 5,
        ende = 6,
        freigabe = 7,
        gpsInfoID = 8,
        info = 9,
        fahrerID = 10,
        extID1 = 11,
        extID2 = 12,
        extID3 = 13,
        extID4 = 14,
        /// <summary>
        /// deleted at 15 and skz at 16 come before changeDate, which is last at 17, so a field
        /// appended after it would take 18.
        /// </summary>
        deleted = 15,
        skz = 16,
        changeDate = 17
    }
}
