using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tsvz

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSVZ record. resourceTextID follows changeDate.
    /// </summary>
    public
    enum tSVZ
    {
         id	= 0	,
         value	= 1	,
         changeDate	= 2	,
         resourceTextID = 3,
    }
}
