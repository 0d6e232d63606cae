using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tDeviceArtikel


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tDeviceArtikel record. The member spelling is changedate, not
    /// changeDate.
    /// </summary>
    public enum tDeviceArtikel
    {
        deviceID = 0,
        artnr = 1,
        artikelID = 2,
        bez = 3,
        MengenEinheit = 4,
        changedate = 5,
    }
}
