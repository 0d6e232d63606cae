/*
 * Internal task states. The Error_ block restarts at 5, so 3 and 4 have no member, and Finished
 * follows at 9 and Queued at 11.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox
{
    internal enum TaskExternalBoxStatus
    {
        NotDefinied,
        Connected,
        NoConnection,

        Error_Transfer = 5,
        Error_Canceled,
        Error_NoConnection,
        Error_NotSupported,

        Finished,
        SetCommand,
        Queued
    }
}
