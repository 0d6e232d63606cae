/*
 * Maps the 56 fields of a tKunde record to zero-based positions, from id at 0 through
 * deliveryAuthRequired at 55 with no gaps. Casting a member to int yields its position; for
 * example, (int)tKunde.email gives 50.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tKunde


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tKunde
    {
         id	= 0	,
         pos	= 1	,
         Nr	= 2	,
         firmenID	= 3	,
         Name1	= 4	,
         Name2	= 5	,
         Name3	= 6	,
         adr	= 7	,
         ort	= 8	,
         plz	= 9	,
         landID	= 10	,
         zahlKondi	= 11	,
         tage	= 12	,
         maxRabatt	= 13	,
         kundenInfo	= 14	,
         kontaktName	= 15	,
         kontaktTel	= 16	,
         /// <summary>
         /// changeDate sits at 17 rather than last, so every field from typ at 18 onward lies after
         /// it. A newly appended field would take 56.
         /// </summary>
         changeDate	= 17	,
         typ	= 18	,
         bankverbID	= 19	,
         preisGrp	= 20	,
         useMwst	= 21	,
         ustID	= 22	,
         faktorKennz	= 23	,
         pgBelegArt	= 24	,
         skonto	= 25	,
         importTyp	= 26	,
         zahlKondiDefault	= 27	,
         kontaktHandy	= 28	,
         wegInfo	= 29	,
         druckTyp	= 30	,
         ortsteil	= 31	,
         bundesland	= 32	,
         druckFirmenID	= 33	,
         cultureInfo	= 34	,
         druckInfo = 35,
         mwstGrp = 36,
         umwandlungKennz = 37,
         plzStr = 38,
         taxGroup = 39,
         kontaktTel2 = 40,
         billQuantityType = 41,
         popupInfo = 42,
         signatureSettings = 43,
         printOptions = 44,
         productOptions = 45,
         arrivalNotification = 46,
         onHold = 47,
         poNumberMandatory = 48,
         eodPopupInfo = 49,
         email = 50,
         autoEmailOptions = 51,
         /// <summary>
         /// latitude and longitude at 52 and 53 are the same names that tLoadlocation places at 10
         /// and 11.
         /// </summary>
         latitude = 52,
         longitude = 53,
         photoMandatory = 54,
         deliveryAuthRequired = 55,
    }
}
