namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// Never is 0, the default.
    /// </summary>
    public enum AskForMileage
    {
        Never,
        AlwaysExceptTourOrLoadingStartAfterLogin,
        SessionStartEnd,
        TourAndSessionStartEnd,
        StoreFromExternal,
        Always,
        TourEnd,
        TourStartEnd,
        // Names the code also uses for these values.
        NotSet = Never,
    }
}
