/*
 * Sixteen tLadungExternalTransfer fields, numbered by zero-based position from 0 to 15 without
 * gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;

//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tLadungExternalTransfer

namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tLadungExternalTransfer
    {
        deviceID = 0,
        sessID = 1,
        ladungID = 2,
        targetKfzID = 3,
        targetCompartmentID = 4,
        originatingKfzID = 5,
        quantity = 6,
        compartmentInventory = 7,
        artikelID = 8,
        driverID = 9,
        skz = 10,
        processedDate = 11,
        processedSessionID = 12,
        changeDate = 13,
        /// <summary>
        /// targetDeviceID at 14 and processed at 15 follow changeDate. They are not grouped with
        /// targetKfzID at 3 or processedDate at 11.
        /// </summary>
        targetDeviceID = 14,
        processed = 15
    }
}
