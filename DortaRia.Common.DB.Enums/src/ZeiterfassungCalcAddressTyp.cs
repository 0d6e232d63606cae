/*
 * Address source kinds numbered 1 to 5; zero is undefined.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ZeiterfassungCalcAddressTyp
    {
        Osm = 1,
        Map24 = 2,
        Google = 3,
        UserInput = 4,
        CopiedFromKundeOrLoadloc = 5
    }
}
