namespace DortaRia.Common.Helper
{
    /// <summary>
    /// Arrow shown beside a transferred quantity: its side and colour tell the direction of the
    /// stock change.
    /// </summary>
    public enum EArrowDisplay
    {
        LeftStockUpGreen,
        RightStockDownRed,
        LeftStockDownRed,
        RightStockUpGreen,
        GreenDown,
        RedDown,
        RedUp,
        GreenUp
    }
}
