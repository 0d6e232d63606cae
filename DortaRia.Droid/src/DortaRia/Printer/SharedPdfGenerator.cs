/*
 * Builds one PDF in memory with iTextSharp for printing. InitializePrinterPage must be called
 * first to create the document, writer and content stream. NewPage, ShowText, DrawLine and
 * PrintGraphic then draw onto it, and GetPdfBinaryPages closes the document once and returns its
 * bytes. Callers pass a top-down y coordinate in PDF units, 72 per inch, which YToYPdf flips to
 * the PDF's bottom-up origin. Each drawing call raises MaxY to the lowest point used so far. Text
 * uses the built-in Courier fonts, cached by name, and subclasses supply the PDF names of the two
 * date entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SkiaSharp;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Print;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Print.Printer;

namespace DortaRia.Printer
{
    public abstract class SharedPdfGenerator
    {
        /// <summary>
        /// Receives the writer's output until the document is closed, and is disposed once its
        /// bytes have been copied.
        /// </summary>
        private MemoryStream _dataStream;
        /// <summary>
        /// Stays null until the first GetPdfBinaryPages call; after that, later calls return the
        /// same list without closing the document again.
        /// </summary>
        private List<PageData> _binaryPrintPages;
        protected PdfContentByte PdfContentByte;
        protected PdfPrinterSettings PdfPrinterSettings;
        /// <summary>
        /// Only grows through SetMaxY and is never reset, not even by InitializePrinterPage.
        /// </summary>
        public float MaxY { get; private set; }
        protected Document Doc { get; set; }

        public void InitializePrinterPage(PdfPrinterSettings pdfPrinterSettings)
        {
            PdfPrinterSettings = pdfPrinterSettings;
            // The page is the full paper size in PDF units, with zero margins set on the next
            // line.
            var rectangle = new iTextSharp.text.Rectangle(
                PdfPrinterSettings.PaperSizePdfUnits.Width,
                PdfPrinterSettings.PaperSizePdfUnits.Height);
            //Document sizes are relative to 72 dpi (points)
            Doc = new Document(rectangle, 0, 0, 0, 0);
            _dataStream = new MemoryStream();
            var pdfWriter = PdfWriter.GetInstance(Doc, _dataStream);
            // Optional per settings; which info keys are overwritten depends on the subclass's
            // CreationDate and ModDate.
            if (PdfPrinterSettings.RemoveCreationAndModDate)
            {
                pdfWriter.Info.Put(CreationDate, new PdfString(""));
                pdfWriter.Info.Put(ModDate, new PdfString(""));
            }
            // The document must be open before DirectContent is drawn on.
            Doc.Open();
            PdfContentByte = pdfWriter.DirectContent;
        }

        protected abstract PdfName CreationDate { get; }
        protected abstract PdfName ModDate { get; }

        public void NewPage()
        {
            try
            {
                Doc.NewPage();
            }
            catch (Exception ex)
            {
                Log.Error(ex, this.GetType().Name + ".NewPage failed.");
            }
        }

        private readonly Dictionary<string, BaseFont> _baseFonts = new Dictionary<string, BaseFont>();

        private BaseFont GetBaseFont(EntryFormat combinedFormat)
        {
            // Bold and italic pick one of four Courier variants; for example, bold plus italic
            // gives "Courier-BoldOblique".
            var regularFontName = combinedFormat.bold
                ? (combinedFormat.italic ? "Courier-BoldOblique" : "Courier-Bold")
                : (combinedFormat.italic ? "Courier-Oblique" : "Courier");
            _baseFonts.TryGetValue(regularFontName, out BaseFont baseFont);
            if (baseFont == null)
            {
                // Each variant is created once with Cp1252 encoding and without embedding, then
                // reused from the cache.
                baseFont = BaseFont.CreateFont(regularFontName, "Cp1252", false);
                _baseFonts.Add(regularFontName, baseFont);
            }

            return baseFont;
        }

        /// <summary>
        /// Measures with the given font size and kerning only; the horizontal scaling that ShowText
        /// applies is not included.
        /// </summary>
        public float GetWidthPointKerned(EntryFormat combinedFormat, string text, float fontSize)
        {
            var font = GetBaseFont(combinedFormat);

            return font.GetWidthPointKerned(text, fontSize);
        }

        public void DrawLine(float x, float y, float lineLengthPdfUnits, float lineThicknessPdfUnits,
            bool vertical = false)
        {
            var yPdf = YToYPdf(y);
            // SaveState and the RestoreState in finally keep this line width from leaking into
            // later drawing, even when stroking fails.
            PdfContentByte.SaveState();
            try
            {
                PdfContentByte.SetLineWidth(lineThicknessPdfUnits);
                PdfContentByte.MoveTo(x, yPdf);
                if (vertical)
                {
                    PdfContentByte.LineTo(x, yPdf - lineLengthPdfUnits);

                    // A vertical line runs downward from y, so its far end becomes the new lowest
                    // point.
                    SetMaxY(y + lineLengthPdfUnits);
                }
                else
                {
                    PdfContentByte.LineTo(x + lineLengthPdfUnits, yPdf);

                    // A horizontal line extends half its thickness below y; for example, y 100
                    // with thickness 2 gives at least 101.
                    SetMaxY(y + lineThicknessPdfUnits / 2.0f);
                }

                PdfContentByte.Stroke();
            }
            catch (Exception ex)
            {
                Log.Error(ex, GetType().Name + ".DrawLine failed.");
            }
            finally
            {
                PdfContentByte.RestoreState();
            }
        }

        public void ShowText(string text, float x, float y, LinePosition linePosition, EntryFormat combinedFormat)
        {
            // The line height is added first, so y marks the text baseline rather than the top of
            // the line; for example, y 0 with line height 12 draws at PaperHeight minus 12.
            y += PdfPrinterSettings.LineHeightInPdfUnits;
            var yPdf = YToYPdf(y);
            PdfContentByte.SaveState();
            try
            {
                PdfContentByte.BeginText();
                SetFontAndHorizontalScaling(combinedFormat);
                // x is the right edge for right alignment, the centre for centred text and the
                // left edge otherwise.
                var alignment = linePosition.Direction == Alignment.Right ? PdfContentByte.ALIGN_RIGHT : linePosition.Direction == Alignment.Center ? PdfContentByte.ALIGN_CENTER : PdfContentByte.ALIGN_LEFT;
                PdfContentByte.ShowTextAlignedKerned(alignment, text, x, yPdf, 0);

                // The lowest point is taken as 3 units below the baseline.
                SetMaxY(y + 3.0f);

                PdfContentByte.EndText();
            }
            catch (Exception ex)
            {
                Log.Error(ex, GetType().Name + ".ShowText failed.");
            }
            finally
            {
                PdfContentByte.RestoreState();
            }
        }

        /// <summary>
        /// Gets the binary pdf pages.
        /// Does not return a single byte array because iTextSharp chokes on documents
        /// with multiple pages.
        /// </summary>
        public List<PageData> GetPdfBinaryPages()
        {
            if (_binaryPrintPages == null)
            {
                try
                {
                    // A failed close is only logged; whatever bytes reached the stream are still
                    // returned.
                    Doc.Close();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, GetType().Name + ".GetPdfBinaryPages failed.");
                }

                var allBytes = _dataStream.ToArray();
                _dataStream.Dispose();
                // The whole document goes into a single PageData entry.
                _binaryPrintPages = new List<PageData>()
                {
                    new PageData() { allBytes }
                };
            }

            return _binaryPrintPages;
        }

        /// <summary>
        /// Converts millimeters to PDF units. Use this function if you want to draw a line
        /// or image with a line thickness/width given in millimeters rather than PDF units.
        /// 72 PDF units are equal to 1 inch, independent of the actual dpi of the printer.
        /// One inch = 25.4 mm.
        /// </summary>
        /// <param name="mm">Distance in Millimeters.</param>
        protected static float MmToPdfUnits(float mm)
        {
            return PdfPrinterSettings.MmToPdfUnits(mm);
        }

        private void SetFontAndHorizontalScaling(EntryFormat combinedFormat)
        {
            var font = GetBaseFont(combinedFormat);
            // The size is fixed at 12; widths are varied only through horizontal scaling taken
            // from the settings.
            PdfContentByte.SetFontAndSize(font, 12.0f);

            var horizontalScalingPercent = PdfPrinterSettings.GetHorizontalScalingPercent(combinedFormat);
            PdfContentByte.SetHorizontalScaling(horizontalScalingPercent);
        }

        protected float YToYPdf(float y)
        {
            // For example, a page height of 500 and y of 120 give 380 from the bottom.
            return PdfPrinterSettings.PaperSizePdfUnits.Height - y;
        }

        protected void SetMaxY(float y)
        {
            if (y > MaxY)
            {
                MaxY = y;
            }
        }

        public void PrintGraphic(SKBitmap img, byte dotDensity, RectangleF boundsMm, bool verticalPositionIsRelative,
            bool autoReverse, float currentY, float bitmapDotsPerMm)
        {
            try
            {
                // Bounds are in millimetres; in relative mode the converted Y is added to
                // currentY, which is already in PDF units.
                var x = MmToPdfUnits(boundsMm.X);
                var y = verticalPositionIsRelative ? currentY + MmToPdfUnits(boundsMm.Y) : MmToPdfUnits(boundsMm.Y);

                var height = boundsMm.Height;
                // NaN means the height comes from the bitmap; for example, 240 dots at 8 dots per
                // mm gives 30 mm.
                if (float.IsNaN(height))
                {
                    height = img.Height / bitmapDotsPerMm;
                }

                // y moves to the image's bottom edge, because iText places an image by its
                // lower-left corner.
                y += MmToPdfUnits(height);

                var yPdf = YToYPdf(y);

                byte[] imgBytes;
                using (var stream = new MemoryStream())
                {
                    var skImage = SKImage.FromBitmap(img);
                    // PNG at quality 100, so the bitmap passes to iText without lossy compression.
                    var imgData = skImage.Encode(SKEncodedImageFormat.Png, 100);
                    imgData.SaveTo(stream);
                    imgBytes = stream.ToArray();
                }

                var instance = iTextSharp.text.Image.GetInstance(imgBytes);

                instance.SetAbsolutePosition(x, yPdf);
                // At 203 dots per inch this is about 35.47 percent, so each dot becomes 72/203
                // points and the image keeps its physical size; the bounds' width and height do
                // not affect scaling.
                instance.ScalePercent(7200.0f / PdfPrinterSettings.BitmapDotsPerInch);
                Doc.Add(instance);

                // The image's bottom edge becomes the lowest point used if it lies below the
                // current one.
                SetMaxY(y);
            }
            catch (Exception ex)
            {
                Log.Error(ex, GetType().Name + ".PrintGraphic failed.");
            }
        }
    }
}
