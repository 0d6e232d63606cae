/*
 * Byte-backed choice of 1 or 2; 0 names neither member.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum BillQuantityType : byte
    {
        Net = 1,
        Gross = 2,
    }
}
