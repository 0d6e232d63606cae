/*
 * Ten tTotalizerDetail fields are numbered from zero. totalizerID at 2 takes the slot that
 * tTotalizer gives to its id.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTotalizerdetail


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tTotalizerDetail
    {
        deviceID = 0,
        sessID = 1,
        totalizerID = 2,
        registerID = 3,
        artnr = 4,
        artikelID = 5,
        registerReplyDate = 6,
        quantity = 7,
        inventory = 8,
        changeDate = 9
    }
}
