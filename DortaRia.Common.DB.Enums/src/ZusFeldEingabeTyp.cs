/*
 * Byte-sized entry modes; unknown is zero, followed by 1 to 3.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ZusFeldEingabeTyp : byte
    {
        unknown = 0,
        Vorerfassung = 1,
        Nacherfassung = 2,
        Gesperrt = 3
    }
}
