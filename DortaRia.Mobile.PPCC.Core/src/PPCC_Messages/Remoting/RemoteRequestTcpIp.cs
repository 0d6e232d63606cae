/*
 * Holds a client IP string and a client port number.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class RemoteRequestTcpIp
    {
        public string ClientIP;
        public int ClientPort;
    }
}
