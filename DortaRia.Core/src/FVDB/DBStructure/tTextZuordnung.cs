using DortaRia.Common.DB;
using DortaRia.Common.DB.System;


//DB-Structure Objektklasse partial eines Records der Datenbanktabelle tTextZuordnung


namespace DortaRia.Core.FVDB.DBStructure
{
    /// <summary>
    /// Column positions of a tTextZuordnung record. The four extID columns take indexes 1 to 4.
    /// </summary>
    public enum tTextZuordnung
    {
        tabTyp=0,
        extID1=1,
        extID2=2,
        extID3=3,
        extID4=4,
        textTyp=5,	
        textID=6,
        zeilen=7,
        changeDate=8	
    } 
}
