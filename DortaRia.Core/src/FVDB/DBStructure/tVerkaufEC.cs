/*
 * Eleven tVerkaufEC fields are numbered from zero. verkaufID at 1 matches the slot that id holds
 * in tVerkauf.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVerkaufEC

namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tVerkaufEC
    {
        deviceID = 0,
        verkaufID = 1,
        kontoNr = 2,
        blz = 3,
        bankName = 4,
        name = 5,
        track1 = 6,
        track2 = 7,
        track3 = 8,
        transactionCode = 9,
        changeDate = 10,
    }
}
