namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Unknown is zero, so an unset part type reads as unknown.
    /// </summary>
    public enum TourAufbauPartTyp : byte
    {
        Unknown = 0,
        Beladung = 1,
        Bestellung = 2,
        Inventur = 3,
        // Names the code also uses for these values.
        Loading = Beladung,
    }
}
