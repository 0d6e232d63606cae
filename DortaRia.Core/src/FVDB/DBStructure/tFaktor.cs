using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tFaktor


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tFaktor record. This table has no changeDate column.
    /// </summary>
    public enum tFaktor
    {
        id	= 0	,
        temperatur	= 1	,
        faktor	= 2	,
        mengenEinheit	= 3	,
        kennz	= 4	,
    }
}
