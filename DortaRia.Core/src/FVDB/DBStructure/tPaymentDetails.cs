using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tPaymentDetails

namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tPaymentDetails record. pos at index 2 orders the payments within one
    /// verkaufID.
    /// </summary>
    public enum tPaymentDetails
    {
        deviceID = 0,
        verkaufID = 1,
        pos = 2,
        paymentMethod = 3,
        amount = 4,
        info = 5,
        changeDate = 6
    }
}
