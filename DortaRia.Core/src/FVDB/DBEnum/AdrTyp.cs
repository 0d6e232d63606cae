/*
 * Byte unit kind: unknown is 0, Kg is 1 and Liter is 2.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum AdrTyp : byte
    {
        unknown = 0,
        Kg = 1,
        Liter = 2
    }
}
