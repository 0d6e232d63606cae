namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Unknown is 255, the largest byte value, kept apart from real states starting at zero.
    /// </summary>
    public enum TourAufbauState : byte
    {
        NotLoaded = 0,
        Active = 1,
        Finished = 2,
        Locked = 3,
        ClosedByServer = 4,
        Skipped = 5,
        Unknown = 255,
        // Names the code also uses for these values.
        ReadyToExecute = NotLoaded,
        Executing = Active,
        Closed = Finished,
        // A part begun and not finished (the tour was interrupted).
        TeilweiseAbgearbeitet = Active,
    }
}
