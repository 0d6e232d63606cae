/*
 * Numbers the 23 fields of a tLoadlocation record from zero, 0 to 22 without gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tLoadlocation


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tLoadlocation
    {
        id = 0,
        firmenID = 1,
        Nr = 2,
        Name1 = 3,
        Name2 = 4,
        Name3 = 5, 
        adr= 6,
        ort = 7,
        plz = 8, 
        landID = 9,
        latitude = 10, 
        longitude = 11, 
        geoStatus = 12, 
        kontaktName = 13, 
        kontaktTel = 14, 
        typ = 15, 
        barcode = 16, 
        /// <summary>
        /// changeDate is at 17, not last. maxGpsPointDist through loadlocationGroup take 18 to 22
        /// after it, so a field appended at the end would be 23.
        /// </summary>
        changeDate = 17,
        maxGpsPointDist = 18,
        plzStr = 19,
        federalState = 20,
        allowRegisterDataChange = 21,
        loadlocationGroup = 22,
    }
}
