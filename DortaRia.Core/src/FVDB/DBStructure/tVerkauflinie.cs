/*
 * Gives the 32 fields of a tVerkauflinie record their zero-based positions, 0 to 31 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tVerkauflinie


namespace DortaRia.Core.FVDB.DBStructure
{
    //Felder dieser Tabelle
    public enum tVerkauflinie
    {
       deviceID	= 0	,
       verkaufID	= 1	,
       eintrag	= 2	,
       artID	= 3	,
       Menge	= 4	,
       Preis	= 5	,
       Rabatt	= 6	,
       Text	= 7	,
       SKZ	= 8	,
       peilungStart	= 9	,
       peilungEnde	= 10	,
       rechData	= 11	,
       tanknr	= 12	,
       skonto	= 13	,
       temperatur	= 14	,
       /// <summary>
       /// changeDate is 15, not last, and avgTemp through tankFull at 16 to 31 come after it.
       /// tVerkLinieLog repeats each of these two places later, for example avgTemp at 18.
       /// </summary>
       changeDate	= 15	,
       avgTemp	= 16	,
       volumen15Grad	= 17	,
       dichte15Grad	= 18	,
       eingabeTyp	= 19,
       mwst     =20,
       msStartDate = 21,
       msEndDate = 22,
       msReceiptID = 23,
       taxGroup = 24,
       taxID = 25,
       grossQuantity = 26,
       startDate = 27,
       customerContractID = 28,
       remainingContractQuantity = 29,
       UnloadPointCustomerPos = 30,
       tankFull = 31
    }
}
