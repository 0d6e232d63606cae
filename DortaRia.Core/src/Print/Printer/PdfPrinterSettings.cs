using System.Drawing;
using DortaRia.Core.Print.Helper;

namespace DortaRia.Core.Print.Printer
{
    /// <summary>
    /// Page and text settings of a PDF print, in PDF units (72 per inch). Text is drawn in Courier
    /// 12 pt, whose characters are 2.54 mm wide; horizontal scaling fits them to the pitch.
    /// </summary>
    public class PdfPrinterSettings
    {
        private const float CourierCharWidthMm = 25.4f * 0.6f * 12 / 72;

        /// <summary>A4 portrait unless set otherwise.</summary>
        public SizeF PaperSizePdfUnits { get; set; } = new SizeF(595, 842);
        public float LineHeightInPdfUnits { get; set; } = MmToPdfUnits(PageLayout.RowHeightMm);
        public float BitmapDotsPerInch { get; set; } = 203;
        /// <summary>Leaves the dates out of the document, so equal content gives equal bytes.</summary>
        public bool RemoveCreationAndModDate { get; set; }
        public float CharWidthMm { get; set; } = CourierCharWidthMm;

        public float GetHorizontalScalingPercent(EntryFormat format) => CharWidthMm / CourierCharWidthMm * 100;

        public static float MmToPdfUnits(float mm) => mm * 72 / 25.4f;
    }
}
