namespace DortaRia.Core.DispoInfo
{
    /// <summary>
    /// Starts at 1; 0 is not a member.
    /// </summary>
    public enum TransferType : byte
    {
        TransferTo = 1,
        TransferFrom = 2,
        LineFlush = 3,
        // The names the inventory menu uses: transfer product, transfer product from, transfer line.
        ProductItem = TransferTo,
        Product = TransferFrom,
        Line = LineFlush
    }
}
