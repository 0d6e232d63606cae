/*
 * Camera view model offering the same path, name, PictureTaken and SaveThumbnail members as
 * IImageStore, plus a UI automation flag.
 */
namespace DortaRia.Core.ViewContracts
{
    public interface ICameraViewModel : IViewModel
    {
        bool SaveThumbnail { get; }
        bool IsRunningUIAutomation { get; }

        string GetOutputFilePath();

        void PictureTaken(string path);

        string GetImageName();

        string GetImagePath();
    }
}
