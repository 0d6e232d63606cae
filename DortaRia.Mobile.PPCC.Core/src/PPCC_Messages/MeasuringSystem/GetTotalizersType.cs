namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    /// <summary>
    /// Normal is zero and so the default when nothing is specified.
    /// </summary>
    public enum GetTotalizersType
    {
        Normal,
        DuringDelivery,
        // Names the app also uses for these values.
        Current = Normal,
        ActiveTotalizers = Normal,
        AfterPreset = DuringDelivery,
    }
}
