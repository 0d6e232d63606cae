/*
 * Creates a thumbnail for the picture at the given path and returns a bool.
 */
namespace DortaRia.Core.Utils.Images
{
    public interface IImageThumbnailCreator
    {
        bool CreateThumbnail(string pictureFilePath);
    }
}
