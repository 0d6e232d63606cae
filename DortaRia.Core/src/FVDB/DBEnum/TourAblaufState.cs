/*
 * Byte codes for tour and loading flow states, each set explicitly: 0 to 10, then 12 to 14, so 11
 * has no name and a default zero reads as unbekannt.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum TourAblaufState : byte
    {
        unbekannt = 0,
        tourStateOpen = 1,
        tourStateJumpover = 2,
        tourStateClosed = 3,
        tourStateSent = 4,
        tourAblaufGestartet = 5,
        tourAblaufFortgesetzt = 6,
        tourAblaufGeschlAuto = 7,
        tourAblaufGeschlMan = 8,
        tourAblaufBeladeStart = 9,
        tourAblaufBeladeEnde = 10,

        // enum-Werte und nicht Ablauf-Arten 12 + 13
        tourAufbauState = 12,
        tourAufbauPartState = 13,

        tourAblaufBeladeAbbruch = 14
    }
}
