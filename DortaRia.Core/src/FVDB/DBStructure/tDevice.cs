/*
 * Eleven tDevice fields are numbered from zero. id at 0 comes before deviceID at 1, the reverse of
 * tSession, where deviceID is 0 and id is 1.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tDevice


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tDevice
    {
        id	= 0	,
        deviceID	= 1	,
        gebietID	= 2	,
        bez	= 3	,
        kfzID	= 4	,
        verkStart	= 5	,
        sessStart	= 6	,
        tourNewStart	= 7	,
        changeDate	= 8	,
        shortMessageStart	= 9	,
        firmenID = 10,
    }
}
