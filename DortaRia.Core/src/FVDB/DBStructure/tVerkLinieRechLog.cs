/*
 * Names the 14 fields of a tVerkLinieRechLog record by zero-based position. version at 3 and
 * PreisIncl at 7 push the shared fields back relative to tVerkauflinieRech; einheitDiff, for
 * example, is 7 there and 9 here.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVerkLinieRechLog


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tVerkLinieRechLog
    {
        deviceID = 0,
        verkaufID = 1,
        Eintrag = 2,
        version = 3,
        artID = 4,
       Menge = 5,
       Preis = 6,
       PreisIncl = 7,
       Rabatt = 8,
       einheitDiff = 9,
       MengenEinheit = 10,
       proMenge = 11,
       skonto = 12,
       changeDate = 13
    }
}
