/*
 * Names the external box link states, with Disconnected as the implicit zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox
{
    public enum StatusExternalBox
    {
        Disconnected,
        Connecting,
        ConnectedReceivingData,
        ConnectedSendingData
    }
}
