/*
 * Byte values 0 to 2; normaleDaten is the zero default.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum StoreDataTyp : byte
    {
        normaleDaten = 0,
        neueDaten = 1,
        neueDatenStore = 2
    }
}
