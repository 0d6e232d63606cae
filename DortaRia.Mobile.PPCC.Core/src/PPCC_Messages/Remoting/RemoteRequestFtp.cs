/*
 * Holds one FilePrefix string, which is null until assigned.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class RemoteRequestFtp
    {
        public string FilePrefix;
    }
}
