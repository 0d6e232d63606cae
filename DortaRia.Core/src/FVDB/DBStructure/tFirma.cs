/*
 * Gives the 23 fields of a tFirma record their zero-based positions, from id at 0 through homepage
 * at 22 with no gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tFirma


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tFirma
    {
         id	= 0	,
         name	= 1	,
         name2	= 2	,
         name3	= 3	,
         smallImageID	= 4	,
         largeImageID	= 5	,
         txtFirma	= 6	,
         adresse	= 7	,
         plz	= 8	,
         ort	= 9	,
         telefon	= 10	,
         fax	= 11	,
         kontaktName	= 12	,
         kontaktTelefon	= 13	,
         bankverbID	= 14	,
         kurzbez	= 15	,
         defaultKundenID	= 16	,
         freischaltTyp	= 17	,
         amtsgericht	= 18	,
         amtsgericht2	= 19	,
         ustID	= 20	,
         email	= 21	,
         /// <summary>
         /// homepage is the last member, and tFirma defines no changeDate member, so a field added
         /// after homepage would take 23.
         /// </summary>
         homepage	= 22	,
    }
}
