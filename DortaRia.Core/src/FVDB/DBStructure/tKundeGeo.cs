using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKundeGeo


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tKundeGeo record. SKZ is at index 7 in this table.
    /// </summary>
    public enum tKundeGeo
    {
        kundenID = 0,
        kundenPos = 1,
        abladeID = 2,
        sessID = 3,
        latitude = 4,
        longitude = 5,
        geoStatus = 6,
        SKZ = 7,
        changeDate = 8,
    }
}
