/*
 * Six names numbered 0 to 5 in declaration order.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikelUmwandlung
    {
        oldArtID,
        newArtID,
        preisAufschlag,
        changeDate,
        typ,
        kennz
    }
}
