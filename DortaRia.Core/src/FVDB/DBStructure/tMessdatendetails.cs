/*
 * Gives the 20 fields of a tMessdatendetails record their zero-based positions, 0 to 19 without
 * gaps.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tMessdatendetails


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tMessdatendetails
    {
        deviceID          = 0,      	
        sessID              =  1,     
        messdatenID         =  2,     
        eintrag             =  3,     
        artnr               =  4,     
        artID               =  5,     
        menge               =  6,     
        mengenEinheit       =  7,     
        preis               =  8,     
        msType              =  9,     
        /// <summary>
        /// avgTemp, volumen15Grad and dichte15Grad take positions 10 to 12 here, while
        /// tVerkauflinie keeps the same three names at 16 to 18.
        /// </summary>
        avgTemp             =  10,    
        volumen15Grad       =  11,    
        dichte15Grad        =  12,    
        startDate           =  13,    
        endDate             =  14,    
        verkaufseintrag     =  15,    
        changeDate          =  16,    
        /// <summary>
        /// artnrVon and artIDVon at 17 and 18 come after changeDate at 16, apart from artnr and
        /// artID at 4 and 5.
        /// </summary>
        artnrVon            =  17,    
        artIDVon            =  18,    
        grossQuantity = 19,
    }
}
