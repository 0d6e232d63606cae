/*
 * Trip kinds; Unbekannt is zero and the default, followed by 1 and 2.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ZeiterfassungCalcFahrtTyp
    {
        Unbekannt = 0,
        Betrieblich = 1,
        Privat = 2
    }
}
