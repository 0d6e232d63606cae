/*
 * Character set codes backed by bytes with explicit values, 0 to 13 plus Legal at 64.
 * IPrinter.SetCharset takes one of these.
 */
namespace DortaRia.Core.Print
{
    public enum EpsonLanguageCharSets : byte
    {
        USA = 0,
        France = 1,
        Germany = 2,
        UnitedKingdom = 3,
        Denmark1 = 4,
        Sweden = 5,
        Italy = 6,
        Spanish1 = 7,
        Japan = 8,
        Norway = 9,
        Denmark2 = 10,
        Spanish2 = 11,
        LatinAmerica = 12,
        Korea = 13,
        Legal = 64
    }
}
