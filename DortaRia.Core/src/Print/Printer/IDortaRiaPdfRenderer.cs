/*
 * Renders PDF bytes at a given bitmap width and height and hands SKBitmap results to the
 * addPageBitmap callback. Both dpi arguments default to 0.
 */
using SkiaSharp;
using System;

namespace DortaRia.Core.Print.Printer
{
    public interface IDortaRiaPdfRenderer
    {
        void AddPdfData(byte[] pdfBytes, int bitmapWidth, int bitmapHeight, Action<SKBitmap> addPageBitmap, float dpiX = 0, float dpiY = 0);
    }
}
