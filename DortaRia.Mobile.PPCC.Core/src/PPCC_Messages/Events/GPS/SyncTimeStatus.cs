/*
 * Time sync states with explicit values 0 to 5; Synced is 1 and Waiting is 4.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
    public enum SyncTimeStatus
    {
        OLD_UNUSED___WaitForBetterGpsSignal = 0,
        Synced = 1,
        Syncing = 2,
        SyncingUserCall = 3,
        Waiting = 4,
        GoodSignal = 5
    }
}
