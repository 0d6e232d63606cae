/*
 * Draws the printer's lines, graphics and boxes onto PDF pages. It keeps a vertical position in
 * millimetres and converts every coordinate to PDF units when drawing. Text is placed by character
 * columns whose width comes from the pitch, and a form feed opens a new page at the top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SkiaSharp;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Parsing;

namespace DortaRia.Core.Print.Printer
{
    /// <summary>
    /// Prints into a PDF through the platform's PDF generator; a form feed starts a new PDF page.
    /// </summary>
    public class PdfPrinter : BasePrinter
    {
        private static readonly LinePosition LeftAligned = new LinePosition();
        private readonly IPdfGenerator _pdf;
        private readonly PdfPrinterSettings _settings = new PdfPrinterSettings();

        public PdfPrinter(IPdfGenerator pdfGenerator) : base(PrinterType.Pdf)
        {
            _pdf = pdfGenerator;
        }

        public override void InitializePrinterPage(byte pageLength, bool isLandscape, string initString)
        {
            base.InitializePrinterPage(pageLength, isLandscape, initString);
            // A4 in PDF units, with width and height swapped for landscape.
            _settings.PaperSizePdfUnits = isLandscape ? new SizeF(842, 595) : new SizeF(595, 842);
            _pdf.InitializePrinterPage(_settings);
        }

        protected override byte[] PitchCommand(bool elite)
        {
            // No command bytes are sent; the character width is only recorded for placing text.
            _settings.CharWidthMm = CharWidthMm;
            return NoBytes;
        }

        public override void Write(Line line)
        {
            foreach (var (column, text, format) in Place(line))
                _pdf.ShowText(text, ToPdf(column * CharWidthMm), ToPdf(CurrentYMm), LeftAligned, format);
            // The position moves down by the line height for each row the line takes.
            CurrentYMm += LineHeightInMm * line.Rows;
        }

        /// <summary>
        /// A negative distance leaves the position unchanged.
        /// </summary>
        public override void AddDistanceInMm(float distanceMm) => CurrentYMm += Math.Max(0, distanceMm);

        public override void FormFeed()
        {
            _pdf.NewPage();
            PageCounter++;
            CurrentYMm = 0;
        }

        public override void PrintGraphic(SKBitmap img, byte dotDensity, RectangleF boundsMm, bool verticalPositionIsRelative, bool autoReverse)
        {
            _pdf.PrintGraphic(img, dotDensity, boundsMm, verticalPositionIsRelative, autoReverse, ToPdf(CurrentYMm), _settings.BitmapDotsPerInch / 25.4f);
            // The position moves below the graphic, converting the generator's lowest y back to
            // millimetres; it never moves up.
            CurrentYMm = Math.Max(CurrentYMm, _pdf.MaxY / ToPdf(1));
        }

        public override void PrintBox(RectangleF boundsMm, BoxThickness thicknessMm, bool relative, bool autoReverse)
        {
            // Without a thickness, a 0.25 mm line is drawn on the middle of the bounds.
            float thickness = ToPdf(thicknessMm?.Mm ?? 0.25f);
            // The line lies inside, outside or on the middle of the bounds.
            float shift = thicknessMm?.Type == BoxThicknessType.Inner ? thickness / 2 : thicknessMm?.Type == BoxThicknessType.Outer ? -thickness / 2 : 0;
            // An inner line moves in by half its thickness, so the box shrinks by one thickness
            // and the stroke stays inside the bounds. A relative box is placed from the current
            // position, which it does not move.
            float x = ToPdf(boundsMm.X) + shift, y = ToPdf(boundsMm.Y + (relative ? CurrentYMm : 0)) + shift;
            float width = ToPdf(boundsMm.Width) - 2 * shift, height = ToPdf(boundsMm.Height) - 2 * shift;
            _pdf.DrawLine(x, y, width, thickness);
            _pdf.DrawLine(x, y + height, width, thickness);
            _pdf.DrawLine(x, y, height, thickness, true);
            _pdf.DrawLine(x + width, y, height, thickness, true);
        }

        public override List<PageData> GetBinaryPages() => _pdf.GetPdfBinaryPages();

        /// <summary>A PDF has no form feed to send.</summary>
        public override byte[] GetPrintDataForFormFeed() => null;

        private static float ToPdf(float mm) => PdfPrinterSettings.MmToPdfUnits(mm);
    }
}
