/*
 * Answers whether a port connection can be made: Yes, YesHasBeenConnected, or a No value that
 * names the reason, plus None.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.SerialPort
{
    public enum CanConnect
    {
        /// <summary>
        /// No_UnknownReason is 0, so a default or unset value reads as a refusal.
        /// </summary>
        No_UnknownReason,
        Yes,
        No_NoPower,
        No_PowerSaving,
        No_ExceptionThrown,
        No_InUseByModem,
        No_UnsupportedDeviceType,
        No_NoBluetoothConnection,
        No_PaperOut,
        No_MSysCurrentlyWorking,
        No_MSysNotConnected,
        No_ConnexNotConnected,
        No_MunexNotConnected,
        No_NoUsbConnection,
        No_DataTapNotConnected,
        No_NoDeviceToBeUsedWith,
        YesHasBeenConnected,
        None,
    }
}
