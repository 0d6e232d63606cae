/*
 * Picture storage contract: an output path for new pictures, a callback once a picture is taken,
 * thumbnail and refresh flags, and file names per unload point id.
 */
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.Utils.Images
{
    public interface IImageStore
    {
        bool NewPictureRequiresGuiRefresh { get; }
        bool SaveThumbnail { get; }

        string GetOutputFilePath();

        void PictureTaken(string pictureFileAbsolutePath);


        string GetImageFileName(int unloadPointId);
        string GetImagePath();
    }
}
