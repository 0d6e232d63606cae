/*
 * Time log kinds 0 to 9, plus 10 and 12. The names beladen, Refuel, BeiKunde and Suspend reuse
 * existing values.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ZeiterfassungTyp
    {
        Unknown = 0,
        Arbeit = 1,
        Beladung = 2,
        Verkauf = 3,
        Tanken = 4,
        Pause = 5,
        Fahrzeit = 6,
        Sonstiges = 7,
        Arbeitsende = 8,
        Inventur = 9,
        // Names the code also uses for these values.
        beladen = Beladung,
        Refuel = Tanken,
        BeiKunde = Verkauf,
        KundenZeit = 10,
        Suspend = Pause,
        /// <summary>
        /// No member has value 11, so StgSuspend at 12 leaves a gap.
        /// </summary>
        StgSuspend = 12,
    }
}
