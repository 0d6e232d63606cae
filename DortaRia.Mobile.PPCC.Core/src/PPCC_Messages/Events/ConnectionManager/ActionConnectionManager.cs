/*
 * Lists the actions of a connection manager, with NotAvailable as the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ConnectionManager
{
    public enum ActionConnectionManager
    {
        NotAvailable,
        ConnectSynchronous,
        ConnectAsynchronous,
        Disconnect
    }
}
