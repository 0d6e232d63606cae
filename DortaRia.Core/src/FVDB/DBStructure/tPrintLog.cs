/*
 * Numbers the 13 fields of a tPrintLog record from zero. verkaufID through receiptType take 9 to
 * 12, after printed at 8.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tPrintLog


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tPrintLog
    {
         deviceID	= 0	,
         sessID	= 1	,
         id	= 2	,
         belegtyp	= 3	,
         version	= 4	,
         workingDate	= 5	,
         druckDate	= 6	,
         drucktyp	= 7	,
         printed	= 8	,
         verkaufID = 9,
         printerType = 10,
         printData = 11,
         receiptType = 12,
    }
}
