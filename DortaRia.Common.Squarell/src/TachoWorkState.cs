namespace DortaRia.Common.Squarell
{
    /// <summary>
    /// Values are stored as ints, so the numbers must not change.
    /// </summary>
    public enum TachoWorkState : int
    {
        Rest = 0,
        Available = 1,
        Work = 2,
        Drive = 3
    }
}
