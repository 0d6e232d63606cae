/*
 * Gives the 23 fields of a tTour record their zero-based positions, 0 to 22 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTour


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tTour
    {
        deviceID = 0,
        /// <summary>
        /// id is at 1 here, directly after deviceID, whereas tBestellung and tInventur put tourID
        /// at 1 and id at 2.
        /// </summary>
        id = 1,
        nr = 2,
        loadLocID = 3,
        tourDate = 4,
        fahrername = 5,
        state = 6,
        skz = 7,
        changeDate = 8,
        mode = 9,
        tourInfo = 10,
        hatText = 11,
        sessID = 12,
        sortierung = 13,
        fahrerID = 14,
        firmenID = 15,
        tourDatumVon = 16,
        tourDatumBis = 17,
        shiftID = 18,
        loadInfo = 19,
        extNr1 = 20,
        extNr2 = 21,
        tourStartAllowed = 22
    }
}
