namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Connex
{
    /// <summary>
    /// The concrete port the connex unit occupies.
    /// </summary>
    public enum ConnexPort
    {
        /// <summary>
        /// Unknown is -1, so the default 0 is Port1, not Unknown.
        /// </summary>
        Unknown = -1,
        Port1 = 0,
        Port2 = 1,
        Port3 = 2,
        Port4 = 3
    }
}
