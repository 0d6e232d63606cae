/*
 * Numbers the twelve fields of a tCustomerContract record from zero, 0 to 11 without gaps.
 * kundenID leads at 0 and id follows at 1, so id is not the first position here.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tcustomercontract

namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tCustomerContract
    {
        kundenID = 0,
        id = 1,
        kundenPos = 2,
        contractNr = 3,
        articleID = 4,
        startDate = 5,
        endDate = 6,
        quantityAvailable = 7,
        price = 8,
        percentagePaid = 9,
        isOptional = 10,
        isActive = 11
    }
}
