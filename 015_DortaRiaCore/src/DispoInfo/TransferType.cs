namespace DortaRia.Core.DispoInfo
{
    /// <summary>
    /// Starts at 1; 0 is not a member.
    /// </summary>
    public enum TransferType : byte
    {
        TransferTo = 1,
        TransferFrom = 2,
        LineFlush = 3
    }
}
