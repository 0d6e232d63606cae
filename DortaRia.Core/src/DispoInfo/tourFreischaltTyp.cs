namespace DortaRia.Core.DispoInfo
{
    /// <summary>
    /// offen is 0, so an unset value means open.
    /// </summary>
    public enum tourFreischaltTyp : byte
    {
        offen = 0,
        gesperrt = 1,
        // Name the code also uses for this value.
        none = offen,
    }
}
