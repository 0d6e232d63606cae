namespace DortaRia.Core.DispoInfo
{
    /// <summary>
    /// verkauf is 0 and the default.
    /// </summary>
    public enum workingModeTyp
    {
        verkauf,
        beladen,
        inventur,
        containerLoad
    }
}
