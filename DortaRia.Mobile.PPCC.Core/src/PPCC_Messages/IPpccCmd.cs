namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    /// <summary>
    /// Marks a command the app sends to the PPCC on its own; the PPCC answers it with one reply.
    /// </summary>
    public interface IPpccCmd
    {
    }
}
