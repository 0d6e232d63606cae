namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// Never is 0, the default.
    /// </summary>
    public enum ShowLogoutSafetyCheck
    {
        Never,
        Always,
        WhenTourWasClosedInSession,
        // Names the code also uses for these values.
        NotUsed = Never,
    }
}
