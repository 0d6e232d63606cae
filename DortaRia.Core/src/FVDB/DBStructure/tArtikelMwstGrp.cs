/*
 * Four names numbered 0 to 3 in declaration order.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikelMwstGrp
    {
        id,
        artikelID,
        mwst,
        changeDate
    }
}
