/*
 * Six pause kinds numbered 0 to 5; InLadezone is the default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum PauseTyp
    {
        InLadezone = 0,
        BenutzerDef = 1,
        Unbekannt = 2,
        PauseWithEvent = 3,
        Datenverlust = 4,
        InTour = 5
    };
}
