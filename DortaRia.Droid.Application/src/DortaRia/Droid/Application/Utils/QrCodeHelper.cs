/*
 * Encodes text as a QR code with ZXing, with no margin, and copies the resulting pixel bytes
 * unchanged into a new SkiaSharp bitmap of the same size.
 */
using System;
using System.Runtime.InteropServices;
using DortaRia.Core.Work.Helper.Image;
using SkiaSharp;
using ZXing;
using ZXing.Common;

namespace DortaRia.Droid.Application.Utils
{
    public class QrCodeHelper : IQrCodeHelper
    {
        /// <summary>A square QR code of width × width pixels, black on white.</summary>
        public SKBitmap GetQrCodeAsBitmap(String data, Int32 width)
        {
            var writer = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions { Width = width, Height = width, Margin = 0 }
            };
            var pixels = writer.Write(data);

            // Sized from the writer's result rather than from width, and given the same 4-byte
            // BGRA layout, so the raw byte copy below fills it exactly.
            var bitmap = new SKBitmap(pixels.Width, pixels.Height, SKColorType.Bgra8888, SKAlphaType.Premul);
            Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
            return bitmap;
        }
    }
}
