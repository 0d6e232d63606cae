/*
 * Byte values 0, 1 and 9; always skips the numbers in between.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum PriceChange : byte
    {
        gesperrt,
        changeWithNull,
        always = 9
    }
}
