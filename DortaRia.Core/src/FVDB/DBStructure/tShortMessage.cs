/*
 * Names the 14 fields of a tShortMessage record by zero-based position. direction, archived and
 * replyText take 11 to 13, after changeDate at 10.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tShortMessage


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tShortMessage
    {
         deviceID	= 0	,
         id	= 1	,
         title	= 2	,
         message	= 3	,
         sendDate	= 4	,
         result	= 5	,
         fahrerID	= 6	,
         replyDate	= 7	,
         sessID	= 8	,
         skz	= 9	,
         changeDate	= 10	,
         direction	= 11	,
         archived	= 12	,
         replyText	= 13	,
    }
}
