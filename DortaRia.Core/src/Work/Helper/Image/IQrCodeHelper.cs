/*
 * Renders a data string as a QR code in a SkiaSharp bitmap of the given width.
 */
using SkiaSharp;
using System;

namespace DortaRia.Core.Work.Helper.Image
{
    public interface IQrCodeHelper
    {
        SKBitmap GetQrCodeAsBitmap(String data, Int32 width);
    }
}
