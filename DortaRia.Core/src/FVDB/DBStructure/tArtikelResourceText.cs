/*
 * Five names numbered 0 to 4 in declaration order.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikelResourceText
    {
        artikelID,
        cultureInfo,
        kurzBez,
        bez,
        MengenEinheit,
    }
}
