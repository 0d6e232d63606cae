/*
 * Full image viewer that steps to the next or the previous image.
 */
namespace DortaRia.Core.ViewContracts
{
    public interface IFullImageViewModel : IViewModel
    {
        void GetNextImage();
        void GetPreviousImage();
    }
}
