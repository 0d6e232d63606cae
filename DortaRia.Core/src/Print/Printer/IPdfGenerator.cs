/*
 * Draws print output into PDF pages. A page is set up from PdfPrinterSettings, then text, lines
 * and bitmaps are added with a black or white fill. Kerned text width can be measured, a new page
 * started, and the pages returned as PageData.
 */
using System.Collections.Generic;
using SkiaSharp;
using System.Drawing;
using DortaRia.Core.Print.Helper;

namespace DortaRia.Core.Print.Printer
{
    public interface IPdfGenerator
    {
        float MaxY { get; }
        void InitializePrinterPage(PdfPrinterSettings pdfPrinterSettings);
        List<PageData> GetPdfBinaryPages();
        float GetWidthPointKerned(EntryFormat combinedFormat, string text, float fontSize);
        void SetBlackFillColor();
        void SetWhiteFillColor();
        void NewPage();
        /// <summary>
        /// Length and thickness are named in PDF units here, while PrintGraphic takes bounds in
        /// millimetres plus a dots-per-mm factor.
        /// </summary>
        void DrawLine(float x, float y, float lineLengthPdfUnits, float lineThicknessPdfUnits, bool vertical = false);
        void ShowText(string text, float x, float y, LinePosition linePosition, EntryFormat combinedFormat);
        void PrintGraphic(SKBitmap img, byte dotDensity, RectangleF boundsMm, bool verticalPositionIsRelative, bool autoReverse, float currentY, float bitmapDotsPerMm);
    }
}
