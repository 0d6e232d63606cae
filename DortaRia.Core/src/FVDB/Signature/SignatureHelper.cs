using System.Drawing;
using ICSharpCode.SharpZipLib.Zip;
using SkiaSharp;

namespace DortaRia.Core.FVDB.Signature
{
    /// <summary>Turns the points of a signature field into an image and packs images for the server.</summary>
    public static class SignatureHelper
    {
        /// <summary>
        /// Draws the strokes black on white as a PNG of the field's size (at least the points'
        /// extent); PointF.Empty separates strokes. Null without points.
        /// </summary>
        public static byte[] ConvertToSignature(PointF[] points, int width, int height)
        {
            if (points == null || points.Length == 0)
                return null;
            var drawn = points.Where(p => !p.IsEmpty).ToList();
            if (drawn.Count == 0)
                return null;
            width = Math.Max(width, (int)Math.Ceiling(drawn.Max(p => p.X)) + 1);
            height = Math.Max(height, (int)Math.Ceiling(drawn.Max(p => p.Y)) + 1);
            using (var bitmap = new SKBitmap(width, height))
            using (var canvas = new SKCanvas(bitmap))
            using (var paint = new SKPaint { Color = SKColors.Black, StrokeWidth = 3, IsAntialias = true, StrokeCap = SKStrokeCap.Round, Style = SKPaintStyle.Stroke })
            {
                canvas.Clear(SKColors.White);
                PointF? last = null;
                foreach (var point in points)
                {
                    if (point.IsEmpty)
                    {
                        last = null;
                        continue;
                    }

                    if (last == null)
                        canvas.DrawPoint(point.X, point.Y, paint);
                    else
                        canvas.DrawLine(last.Value.X, last.Value.Y, point.X, point.Y, paint);
                    last = point;
                }

                canvas.Flush();
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                    return data.ToArray();
            }
        }

        /// <summary>The image as the only entry of a zip archive locked with the password (none when empty).</summary>
        public static byte[] Zip(byte[] image, string password)
        {
            if (image == null)
                return null;
            using (var buffer = new MemoryStream())
            {
                using (var zip = new ZipOutputStream(buffer))
                {
                    zip.IsStreamOwner = false;
                    if (!string.IsNullOrEmpty(password))
                        zip.Password = password;
                    zip.PutNextEntry(new ZipEntry("signature.png") { DateTime = DateTime.Now, Size = image.Length });
                    zip.Write(image, 0, image.Length);
                    zip.CloseEntry();
                    zip.Finish();
                }

                return buffer.ToArray();
            }
        }
    }
}
