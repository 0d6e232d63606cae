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
    }
}
