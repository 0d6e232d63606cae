namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// The visual state of a tour, which has three values: open, paused or closed.
    /// </summary>
    public enum TourVisualState
    {
        Open,
        Paused,
        Closed,
        // The name the tour list uses for a tour that was not started yet.
        NotStarted = Open,
        // The names the tour icons and colours use: a started tour is paused whenever it is not
        // the one driven, a closed one is hidden from the list, and the colours call them in
        // progress, queued (not started) and waiting (closed).
        Started = Paused,
        Hidden = Closed,
        IsInProgress = Paused,
        IsQueued = Open,
        IsWaiting = Closed,
    }
}
