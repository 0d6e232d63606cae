/*
 * Five names numbered 0 to 4, headArtID first.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikelSet
    {
        headArtID,
        partArtID,
        mengeFaktor,
        mengeStatic,
        changeDate
    }
}
