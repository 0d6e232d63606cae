namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    /// <summary>
    /// Marks a command that is sent as an element of an array; the PPCC answers the whole array
    /// with one reply.
    /// </summary>
    public interface IPpccCmdList
    {
    }
}
