using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;

namespace DortaRia.Core.Utils.Images
{
    /// <summary>
    /// Photos taken for upload (documents of an order). The camera writes into a temporary folder;
    /// a taken picture moves to the upload folder with the position it was taken at.
    /// </summary>
    public class UploadImageStore : IImageStore
    {
        public static string TempPath => Path.Combine(FvApplication.ImagePath, "UploadTemp");
        public static string UploadPath => Path.Combine(FvApplication.ImagePath, "Upload");

        public bool NewPictureRequiresGuiRefresh => false;

        public bool SaveThumbnail => false;

        public string GetOutputFilePath()
        {
            Directory.CreateDirectory(TempPath);
            return Path.Combine(TempPath, GetImageFileName(0));
        }

        public void PictureTaken(string pictureFileAbsolutePath)
        {
            Directory.CreateDirectory(UploadPath);
            var target = Path.Combine(UploadPath, Path.GetFileName(pictureFileAbsolutePath));
            Helper.FileHelper.MoveFile(pictureFileAbsolutePath, target);

            if (UI.IsWorkContextInitialized(out var wc))
            {
                var position = wc.DB.gpsDB.ActualGeoInfo;
                wc.UploadImageGps ??= new Dictionary<string, GPSDB.GPSInfo>();
                wc.UploadImageGps[target] = new GPSDB.GPSInfo { Latitude = position?.Latitude ?? 0, Longitude = position?.Longitude ?? 0 };
            }
        }

        public string GetImageFileName(int unloadPointId) => CustomerImageStore.GetNewImageFileName(unloadPointId);

        public string GetImagePath() => UploadPath;

        /// <summary>Drops pictures the camera wrote but that were never taken over.</summary>
        public static void DeleteTempImages()
        {
            if (!Directory.Exists(TempPath))
                return;
            foreach (var file in Directory.GetFiles(TempPath))
            {
                try
                {
                    File.Delete(file);
                }
                catch (IOException e)
                {
                    Log.Error(e, "UploadImageStore.DeleteTempImages");
                }
            }
        }
    }
}
