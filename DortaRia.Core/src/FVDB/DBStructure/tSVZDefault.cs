using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tsvzdefault

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSVZDefault record. The layout is the same as tSVZ.
    /// </summary>
    public
    enum tSVZDefault
    {
         id	= 0	,
         value	= 1	,
         changeDate	= 2	,
         resourceTextID = 3,
    }
}
