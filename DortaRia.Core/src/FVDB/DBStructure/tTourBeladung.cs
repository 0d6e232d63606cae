/*
 * Numbers the 20 fields of a tTourBeladung record from zero, 0 to 19 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTourBeladung


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tTourBeladung
    {
        deviceID = 0,
        tourID = 1,
        id = 2,
        firmenID = 3,
        loadlocID = 4,
        info = 5,
        info2 = 6,
        typ = 7,
        typ2 = 8,
        skz = 9,
        /// <summary>
        /// changeDate is at 10, mid-record. vorkommissioniert through assessmentMandatory follow at
        /// 11 to 19, so the next appended field would be 20.
        /// </summary>
        changeDate = 10,
        vorkommissioniert = 11,
        imageID1 = 12,
        imageID2 = 13,
        beladeDatumVon = 14,
        beladeDatumBis = 15,
        extNr1 = 16,
        changesRequireSupervisorAuthorization = 17,
        assessmentFormID = 18,
        assessmentMandatory = 19,
    }
}
