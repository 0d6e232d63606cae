/*
 * Declares CloseClientConnection, an IPpccCmd with no fields whose meaning lies only in its type.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class CloseClientConnection : IPpccCmd
    {
    }
}
