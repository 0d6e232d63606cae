/*
 * Nine names numbered 0 to 8 by position, id first and sealNumber last.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikelItem
    {
        id,
        code,
        artikelID,
        buildDate,
        nextInspectionDate,
        tare,
        changeDate,
        lastInspectionDate,
        sealNumber
    }
}
