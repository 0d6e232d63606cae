namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Stored as a byte; zero means not yet imported from the server.
    /// </summary>
    public enum KundeImportTyp : byte
    {
        /// <summary>
        /// Kunde vom Server noch nicht importiert
        /// </summary>
        NotInit = 0,

        /// <summary>
        /// Gebietskunde aus der Kundendatenbank von Server der Zentrale
        /// </summary>
        GebietsKunde = 1,

        /// <summary>
        /// Tour Kunde von Server der Zentrale erstellt.
        /// </summary>
        TourKunde = 2,

        /// <summary>
        /// Wird beim FV gesetzt wenn einem Kunde die Disposition den Defaultkunden 01 zugeordnet hat. Ist auch die API die Zentrale gesetzt.
        /// </summary>
        DefaultKunde = 3,
        // Names the code also uses for these values.
        Area = GebietsKunde,
        AreaAndTour = 4,
    }
}
