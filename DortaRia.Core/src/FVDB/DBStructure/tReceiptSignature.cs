/*
 * The nine fields of a tReceiptSignature record, numbered by zero-based position from cashBoxId at
 * 0 through changeDate at 8 with no gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle treceiptsignature

namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tReceiptSignature
    {
        cashBoxId = 0,
        receiptNumber = 1,
        receiptDate = 2,
        receiptCase = 3,
        signature = 4,
        saleId = 5,
        serviceResponse = 6,
        cashBoxName = 7,
        changeDate = 8
    }
}
