/*
 * Maps the 15 fields of a tZusFeldDef record to zero-based positions. tabTyp is at 0 and feldTyp
 * at 1, whereas tZusFeldVorgabe and tZusFeldWert place those two names at 0 and 5.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tZusFeldDef


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tZusFeldDef
    {
        tabTyp=0,
        feldTyp=1,
        label=2,
        datenTyp=3,
        eingabeTyp=4, 
        minimum=5,
        maximum=6,
        vorkomma=7,
        nachkomma=8,
        sortierung=9,
        changeDate=10, 
        labelResourceID=11,
        dataSource = 12,
        viewLocations = 13,
        readOnlyViewLocations = 14
    }
}
