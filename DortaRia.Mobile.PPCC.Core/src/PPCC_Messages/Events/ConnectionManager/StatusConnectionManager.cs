/*
 * Lists the connection manager states with implicit values in alphabetical order. As a result,
 * AuthenticationFailed is the zero default and Unknown is 12. Inserting a member renumbers every
 * member after it.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ConnectionManager
{
    public enum StatusConnectionManager
    {
        AuthenticationFailed,
        Connected,
        ConnectionCancelled,
        ConnectionDisabled,
        ConnectionFailed,
        ConnectionLineFailed,
        Disconnected,
        ExclusiveConflict,
        NoPathToDestination,
        NoResources,
        PhoneOff,
        Suspended,
        Unknown,
        WaitingConnection,
        WaitingConnectionAbort,
        WaitingDisconnection,
        WaitingForNetwork,
        WaitingForPath,
        WaitingForPhone,
        WaitingForResource
    }
}
