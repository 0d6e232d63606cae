/*
 * Names the 13 fields of a tMessdaten record by zero-based position. tMessdatendetails has
 * messdatenID at 2, the same position that id holds here.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tMessdaten


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tMessdaten
    {
        deviceID = 0,
        sessID = 1,
        id = 2,
        receiptID = 3,
        verkaufID = 4,
        typ = 5,
        SKZ = 6,
        tourID = 7,
        changeDate = 8,
        ladeID = 9,
        ladeIDVon = 10,
        deliveryNoteNumber = 11,
        registerID = 12,
    }
}
