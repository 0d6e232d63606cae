/*
 * Entry kinds stored as int; Manuell is zero and the default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum VerkauflinieEingabeTyp : int
    {
        Manuell = 0,
        Messsystem = 1
    }
}
