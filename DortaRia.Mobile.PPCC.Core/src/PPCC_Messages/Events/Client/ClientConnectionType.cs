/*
 * Names the four ways a client can connect, with Pipe at zero.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Client
{
    public enum ClientConnectionType
    {
        Pipe = 0,
        File = 1,
        Socket = 2,
        InProcess = 3
    }
}
