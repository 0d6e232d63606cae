namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Available is zero, so a fresh value means available.
    /// </summary>
    public enum UsageState : int
    {
        Available,
        InUse,
        Inactive,
        // Names the code also uses for these values.
        None = -1,
    }
}
