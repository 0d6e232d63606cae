namespace DortaRia.Common.DB.Enums
{
    public enum BreakState
    {
        End = 0,

        Start = 1,

        Cancel = 2
    }
}
