/*
 * Nine names numbered 0 to 8 by position, id to aliasFirmenID.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tBelegTyp
    {
        id,
        firmenID,
        Bezeichnung,
        topBorder,
        bottomBorder,
        Zahlschein,
        changeDate,
        aliasID,
        aliasFirmenID
    }
}
