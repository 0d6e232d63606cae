using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tPersonalInfo


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tPersonalInfo record, indexed from zero.
    /// </summary>
    public	
    enum tPersonalInfo
    {
         id	= 0	,
         von	= 1	,
         bis	= 2	,
         titel	= 3	,
         info	= 4	,
         changeDate	= 5	,
    }
}
