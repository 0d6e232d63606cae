using System;
using System.IO;
using Android.Graphics;
using Android.Graphics.Pdf;
using Android.OS;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Base;
using DortaRia.Core.Print.Printer;
using SkiaSharp;
using SkiaSharp.Views.Android;


namespace DortaRia.Droid
{
    public class AndroidDortaRiaPdfRenderer : IDortaRiaPdfRenderer
    {
        /// <summary>
        /// Must be disposed after the bitmap is no longer
        /// needed. Disposing the bitmap is not enough!
        /// The underlying native bitmap is not disposed unless
        /// we dispose the SKBitmap wrapper.
        /// </summary>
        public void AddPdfData(byte[] pdfBytes, int bitmapWidth, int bitmapHeight, Action<SKBitmap> addPageBitmap, float dpiX=0.0f, float dpiY=0.0f)
        {
            try
            {
                var bitmap = Bitmap.CreateBitmap(bitmapWidth, bitmapHeight, Bitmap.Config.Argb8888);

                //PdfRenderer cannot read from stream. But it can from a file.
                var file = Java.IO.File.CreateTempFile("print", ".pdf");
                try
                {
                    var fs = new Java.IO.FileOutputStream(file);
                    fs.Write(pdfBytes);
                    fs.Close();

                    var mRenderer = new PdfRenderer(ParcelFileDescriptor.Open(file, ParcelFileMode.ReadOnly));
                    int pageCount = mRenderer.PageCount;
                    for (var i = 0; i < pageCount; i++)
                    {
                        var page = mRenderer.OpenPage(i);
                        // Clears the previous page, because rendering does not blank the bitmap.
                        bitmap.EraseColor(Color.White); //Pdf gets drawn over the thermal print background color 

                        Matrix matrix = null;
                        // Without both dpi values, the page is fitted to the bitmap instead. The
                        // scale maps 72-point units to the dpi, for example 203/72 ≈ 2.82.
                        if (dpiX > 0.0f && dpiY > 0.0f)
                        {
                            matrix = new Matrix();
                            matrix.PostScale(dpiX / 72.0f, dpiY / 72.0f);
                        }

                        page.Render(bitmap, null, matrix, PdfRenderMode.ForPrinting);

                        addPageBitmap(bitmap.ToSKBitmap());
                        page.Close();
                    }

                    mRenderer.Close();
                }
                finally
                {
                    // The temporary file is deleted even when rendering fails.
                    file.Delete();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "AndroidDortaRiaPdfRenderer.AddPdfData failed.");
            }
        }
    }
}
