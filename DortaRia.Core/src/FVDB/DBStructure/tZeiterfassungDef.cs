using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tZeiterfassungDef


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tZeiterfassungDef record. nameResourceID follows changeDate.
    /// </summary>
    public enum tZeiterfassungDef
    {
        typ =0,
        id =1,
        nr =2,
        name =3,
        changeDate =4,
        nameResourceID = 5
    }
}
