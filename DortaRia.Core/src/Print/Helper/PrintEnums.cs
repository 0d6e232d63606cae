/*
 * Small option sets for the print layer: text alignment, font numbers backed by bytes, when to
 * skip a line, kinds of special lines, how line formats carry over, meter stamp position modes,
 * and register quantity kinds.
 */
namespace DortaRia.Core.Print.Helper
{
    public enum Alignment
    {
        Left,
        Right,
        Center
    }

    public enum Fonts : byte
    {
        Standard = 0,
        SanSerif = 1,
        Courier = 2,
        Prestige = 3,
        Script = 4,
        OCR_A = 5,
        OCR_B = 6,
        Gothic = 7,
        unknown = 255
    }

    public enum IgnoreLine
    {
        IfEmpty,
        IfNotEmpty
    }

    public enum AddSpecialLinesType
    {
        None,
        Unspecific,
        Specific,
        PaymentCard
    }

    public enum LineFormatTransfer
    {
        No,
        All,
        CashDiscountAndTaxData
    }

    public enum MsPositionMode
    {
        OriginalMeterStamp,
        DuplicateMeterStamp,
        WithoutMeterStamp
    }

    /// <summary>
    /// Internal, so it is visible only inside this assembly.
    /// </summary>
    internal enum RegisterQuantityType
    {
        StartTotalizer,
        EndTotalizer,
        Delivery,
        Transfer
    }
}
