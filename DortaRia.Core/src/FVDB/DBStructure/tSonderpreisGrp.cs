using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSonderpreisGrp


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSonderpreisGrp record, indexed from zero.
    /// </summary>
    public enum tSonderpreisGrp
    {
         artID	= 0	,
         kundeGrp	= 1	,
         mengengrenze	= 2	,
         preis	= 3	,
         changeDate	= 4	,
    }
}
