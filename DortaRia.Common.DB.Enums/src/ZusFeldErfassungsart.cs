namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// unknown is zero, so an unset capture kind reads as unknown.
    /// </summary>
    public enum ZusFeldErfassungsart : byte
    {
        unknown = 0,
        nichterfasst = 1,
        automatisch = 2,
        manuell = 3,
        geloescht = 4,
        // Names the code also uses for these values.
        Manuell = manuell,
    }
}
