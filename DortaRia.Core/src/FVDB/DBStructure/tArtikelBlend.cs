/*
 * Three names numbered 0 to 2 in declaration order.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikelBlend
    {
        id,
        blendArtikelID,
        name
    }
}
