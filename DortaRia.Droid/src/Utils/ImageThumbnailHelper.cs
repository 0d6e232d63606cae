using System;
using System.IO;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Utils.Images;

namespace DortaRia.Droid.Utils
{
    /// <summary>
    /// Writes a thumbnail about 120 dp tall beside the picture; any error is logged and reported as
    /// false.
    /// </summary>
    public class ImageThumbnailHelper : IImageThumbnailCreator
    {
        private const int ImageQuality = 80;

        private IWindowManager _windowManager;

        public bool CreateThumbnail(string pictureFilePath)
        {
            try
            {
                if (_windowManager == null)
                {
                    _windowManager = Android.App.Application.Context.GetSystemService(global::Android.Content.Context.WindowService).JavaCast<IWindowManager>();
                }

                var displayMetrics = new Android.Util.DisplayMetrics();
                _windowManager.DefaultDisplay.GetMetrics(displayMetrics);

                // The first decode reads only the dimensions, not the pixels.
                var bmOptions = new BitmapFactory.Options { InJustDecodeBounds = true };
                BitmapFactory.DecodeFile(pictureFilePath, bmOptions);

                var imageHeight = bmOptions.OutHeight;
                var thumbnailHeight = (int)(120d * displayMetrics.Density);
                // Integer division, minimum 1. Example: a 3000 px tall image at density 2.0 gives
                // a 240 px target and scale 12; the decoder may round the sample size down to a
                // power of two.
                var scaleFactor = Math.Max(imageHeight / thumbnailHeight, 1);

                bmOptions.InSampleSize = scaleFactor;

                var thumbnailPath = ImageThumbnail.GetThumbnailPath(pictureFilePath);

                WritePictureFile(bmOptions, pictureFilePath, thumbnailPath);

                var created = File.Exists(thumbnailPath);

                return created;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        private static void WritePictureFile(BitmapFactory.Options bmOptions, string origPath, string newPath)
        {
            bmOptions.InJustDecodeBounds = false;
            bmOptions.InPurgeable = true;
            var bitmap = BitmapFactory.DecodeFile(origPath, bmOptions);

            using var stream = new FileStream(newPath, FileMode.Create);
            bitmap.Compress(GetCompressFormat(origPath), ImageQuality, stream);
            stream.Flush();
            bitmap.Recycle();
        }

        private static Bitmap.CompressFormat GetCompressFormat(string filename)
        {
            // Files ending in "png" in any case are saved as PNG, everything else as JPEG at
            // quality 80.
            return filename.EndsWith("png", StringComparison.InvariantCultureIgnoreCase) ? Bitmap.CompressFormat.Png : Bitmap.CompressFormat.Jpeg;
        }
    }
}
