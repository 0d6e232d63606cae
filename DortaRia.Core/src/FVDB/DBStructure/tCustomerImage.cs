using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tCustomerImage

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tCustomerImage record, indexed from zero.
    /// </summary>
    public enum tCustomerImage
    {
        id = 0,
        kundenID = 1,
        kundenPos = 2,
        imageName = 3,
        changeDate = 4
    }
}
