/*
 * Eleven tKFZ fields are numbered from zero. changeDate sits mid-record at 3, with bez through
 * buildType after it at 4 to 10.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKFZ


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tKFZ
    {
        id = 0,
        kennz = 1,
        typ = 2,
        changeDate = 3,
        bez = 4,
        kfzNr = 5,
        tank = 6,
        speditionFirmenID = 7,
        compartmentSetID = 8,
        state = 9,
        buildType = 10
    }
}
