/*
 * Gives the 22 fields of a tLadung record their zero-based positions, 0 to 21 without gaps.
 */
using System;
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tLadung

namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tLadung
    {
        deviceID = 0,
        id = 1,
        sessID = 2,
        artID = 3,
        /// <summary>
        /// The member named DateTime at 4 is an enum constant, written tLadung.DateTime, and does
        /// not refer to the System.DateTime type.
        /// </summary>
        DateTime = 4,
        LADUNGMENGE = 5,
        STAND = 6,
        SKZ = 7,
        changeDate = 8,
        fahrerID = 9,
        loadLocID = 10,
        tourID = 11,
        beladeID = 12,
        beladePos = 13,
        verkaufID = 14,
        typ = 15,
        temperature = 16,
        fillLevel = 17,
        kfzID = 18,
        compartmentID = 19,
        compartmentInventory = 20,
        allocatedStockID = 21
    }
}
