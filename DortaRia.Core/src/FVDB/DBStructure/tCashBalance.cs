/*
 * Eleven fields of a tCashBalance record, numbered by zero-based position from deviceID at 0 to
 * changeDate at 10 with no gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tCashBalance


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tCashBalance
    {
        deviceID = 0,
        sessID = 1,
        id = 2,
        type = 3,
        defID = 4,
        receiptNr = 5,
        amount = 6,
        info = 7,
        deviceDate = 8,
        skz = 9,
        changeDate = 10
    }
}
