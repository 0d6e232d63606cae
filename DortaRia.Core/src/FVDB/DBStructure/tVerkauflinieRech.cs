/*
 * Numbers the twelve fields of a tVerkauflinieRech record from zero. deviceID, verkaufID, artID,
 * Menge, Preis and Rabatt have the same values here as in tVerkauflinie: 0, 1, 3, 4, 5 and 6.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVerkauflinieRech


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tVerkauflinieRech	
    {
        deviceID		= 0	,
        verkaufID		= 1	,
        Eintrag		= 2	,
        artID		= 3	,
        Menge		= 4	,
        Preis		= 5	,
        Rabatt		= 6	,
        einheitDiff		= 7	,
        MengenEinheit		= 8	,
        proMenge		= 9	,
        skonto		= 10	,
        changeDate	= 11	,
    }
}
