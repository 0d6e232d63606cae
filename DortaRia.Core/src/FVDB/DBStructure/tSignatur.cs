using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSignatur


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSignatur record. The sign name columns come after changeDate, at 7
    /// and 8.
    /// </summary>
    public enum tSignatur
    {
         deviceID	= 0	,
         typ	= 1	,
         ext1	= 2	,
         ext2	= 3	,
         sign1	= 4	,
         sign2	= 5	,
         changeDate	= 6, 
         sign1Name	= 7, 
         sign2Name	= 8	,
    }
}
