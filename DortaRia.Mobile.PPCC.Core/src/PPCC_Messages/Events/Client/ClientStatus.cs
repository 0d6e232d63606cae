/*
 * Names the client connection states; Connected is the implicit zero.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Client
{
    public enum ClientStatus
    {
        Connected,
        NameSet,
        Disconnected
    }
}
