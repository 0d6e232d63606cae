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
        containerLoad,
        // Name the code also uses: delivering on the tour is selling.
        tour = verkauf,
    }
}
