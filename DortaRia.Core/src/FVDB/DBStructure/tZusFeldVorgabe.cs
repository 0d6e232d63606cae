/*
 * Numbers the ten fields of a tZusFeldVorgabe record from zero. The uneven spacing around the
 * equals signs changes no value, so feldTyp is 5 and mussEingabe is 7.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tZusFeldVorgabe


namespace DortaRia.Core.FVDB.DBStructure
{
    public
    enum tZusFeldVorgabe
    {
            tabTyp	= 0	,
            extID1	= 1	,
            extID2	= 2	,
            extID3	= 3	,
            extID4	= 4	,
            feldTyp =	5    ,
            anz=6,
            mussEingabe=    7,
            erfassungsart =	8,
            changeDate =	9,
    }
}
