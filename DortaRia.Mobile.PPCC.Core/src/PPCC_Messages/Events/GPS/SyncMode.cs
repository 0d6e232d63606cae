/*
 * Modes for testing the time sync, with implicit values from 0 in the listed order.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
    public enum SyncMode
    {
        TimeWasTooOld_VeryFrequentlyTesting,
        WaitForGoodTime_VeryFrequentlyTesting,
        FrequentlyTesting,
        RegularlyTesting,
        PeriodicallyTesting
    }
}
