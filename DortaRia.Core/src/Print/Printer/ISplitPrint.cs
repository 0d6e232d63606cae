/*
 * Split printing settings: a maximum height in millimetres and an interval in milliseconds.
 */
namespace DortaRia.Core.Print.Printer
{
    public interface ISplitPrint
    {
        decimal SplitPrintMaxHeightMm { get; set; }
        int SplitPrintIntervalMs { get; set; }
    }
}
