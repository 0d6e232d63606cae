using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tSafetyResultPart


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tSafetyResultPart record. This table has no changeDate column.
    /// </summary>
    public enum tSafetyResultPart
    {
        deviceID = 0,
        sessID = 1,
        resultID = 2,
        textID = 3,
        firmenID = 4,
        state = 5,
    }
}
