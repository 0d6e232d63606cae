/*
 * Numbers the eight fields of a tCompartmentDipReadingDetail record from zero.
 * compartmentDipReadingID at 2 occupies the slot where tCompartmentDipReading puts id.
 */
using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tcompartmentdipreadingdetail


namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tCompartmentDipReadingDetail
    {
        deviceID	= 0,	
        sessID	= 1,	
        compartmentDipReadingID	= 2,	
        kfzID	= 3,	
        compartmentID	= 4,	
        registerReplyDate	= 5,	
        dipValue	= 6,	
        changeDate	= 7,	
    }
}
