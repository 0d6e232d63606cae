using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tsvzfahrer

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSVZFahrer record. fahrerID comes first, so each tSVZ column shifts up
    /// by one index.
    /// </summary>
    public
    enum tSVZFahrer
    {
         fahrerID = 0,
         id	= 1	,
         value	= 2	,
         changeDate	= 3	,
         resourceTextID = 4,
    }
}
