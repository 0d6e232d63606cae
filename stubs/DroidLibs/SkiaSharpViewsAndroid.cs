// Stands in for SkiaSharp.Views.Android: the two conversions between Android.Graphics.Bitmap and SKBitmap.
using System.IO;
using Android.Graphics;

namespace SkiaSharp.Views.Android
{
    public static class AndroidExtensions
    {
        /// <summary>Copies the bitmap's pixels into a new SKBitmap.</summary>
        public static SKBitmap ToSKBitmap(this Bitmap bitmap)
        {
            using var stream = new MemoryStream();
            bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
            stream.Position = 0;
            return SKBitmap.Decode(stream);
        }

        /// <summary>Copies the SKBitmap's pixels into a new Android bitmap.</summary>
        public static Bitmap ToBitmap(this SKBitmap skiaBitmap)
        {
            using var data = SKImage.FromBitmap(skiaBitmap).Encode(SKEncodedImageFormat.Png, 100);
            using var stream = new MemoryStream(data.ToArray());
            return BitmapFactory.DecodeStream(stream);
        }
    }
}
