/*
 * Logging requests for a measuring system: two queries (IsEnabled, Exists) and two commands
 * (Enable, Disable).
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public enum MsLoggingAction
    {
        IsEnabled,
        Exists,
        Enable,
        Disable
    }
}
