namespace DortaRia.Common.DB.Enums
{
    public enum BreakState
    {
        End = 0,

        Start = 1,

        Cancel = 2,
        // Names the code also uses for these values.
        Started = Start,
        Ended = End,
        Canceled = Cancel,
    }
}
