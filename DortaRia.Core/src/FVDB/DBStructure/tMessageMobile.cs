using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tMessageMobile


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tMessageMobile record. The resource ID columns were appended after
    /// changeDate.
    /// </summary>
    public enum tMessageMobile
    {
        id = 0,
        title = 1,
        text = 2,
        button = 3,
        icon = 4,
        defaultBt = 5, 
        changeDate = 6,
        titleResourceID = 7,
        textResourceID = 8,
    }
}
