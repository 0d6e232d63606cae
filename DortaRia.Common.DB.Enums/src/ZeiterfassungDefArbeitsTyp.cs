/*
 * Two work kinds, 1 and 2; zero matches neither.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ZeiterfassungDefArbeitsTyp
    {
        Bezahlt = 1,
        Unbezahlt = 2
    }
}
