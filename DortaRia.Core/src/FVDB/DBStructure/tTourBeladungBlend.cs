using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle ttourbeladungblend


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tTourBeladungBlend record. This table has no changeDate column.
    /// </summary>
    public
    enum tTourBeladungBlend
    {
        deviceID = 0,
        tourID = 1,
        beladungID = 2,
        blendID = 3,
    }
}
