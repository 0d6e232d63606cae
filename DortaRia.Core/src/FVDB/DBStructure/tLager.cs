/*
 * Maps the 21 fields of a tLager record to zero-based positions, 0 to 20 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tLager


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tLager
    {
         deviceID	= 0	,
         artID	= 1	,
         exportDate	= 2	,
         ANFANG = 3,
         VERKAUF = 4,
         VERKAUFSWERT = 5,
         LADUNG = 6,
         STAND = 7,
         BeladungsStand = 8,
         /// <summary>
         /// The Menge and Wert fields pair up from 9 to 16. Each Menge name sits one position
         /// before the Wert name with the same suffix, for example MengeBar at 9 and WertBar at 10.
         /// </summary>
         MengeBar = 9,
         WertBar = 10,
         MengeLief = 11,
         WertLief = 12,
         MengeRech = 13,
         WertRech = 14,
         MengeGes = 15,
         WertGes = 16,
         changeDate	= 17	,
         temperature = 18,
         fillLevel = 19,
         SprayFillQty = 20
    }
}
