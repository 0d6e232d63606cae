/*
 * Two names: blendID is 0 and partArtikelID is 1.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tArtikelBlendPart
    {
        blendID,
        partArtikelID
    }
}
