/*
 * Eleven tZusFeldWert fields are numbered from zero. tabTyp, extID1 to extID4 at 0 to 4 and
 * feldTyp at 5 match tZusFeldVorgabe, and erfassungsart is 8 in both.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tZusFeldWert


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tZusFeldWert
    {
            tabTyp = 0,
            extID1 = 1,
            extID2 = 2,
            extID3 = 3,
            extID4 = 4,
            feldTyp  = 5,
            nr = 6,
            wert = 7,
            erfassungsart =  8,
            status = 9,
            changeDate = 10, 
    }
}
