using DortaRia.Core.Utils.Images;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Shows the customer's photos full size, one at a time; swiping steps through them, wrapping at
    /// either end. The customer is the one of the current order.
    /// </summary>
    public class FullImageViewModel : DortaRiaBaseViewModel, IFullImageViewModel
    {
        public FullImageViewModel()
        {
            if (UI.IsWorkContextInitialized(out var workContext))
            {
                ImageManager = workContext.GetViewParameterOrDefault<Customer>(ViewParameter.Customer)?.ImageManager;
            }
        }

        public CustomerImageManager ImageManager { get; }

        public CustomerImage CurrentImage => ImageManager?.CurrentImage;

        public void GetNextImage()
        {
            ImageManager?.NextImage();
            RaisePropertyChanged(nameof(CurrentImage));
        }

        public void GetPreviousImage()
        {
            ImageManager?.PreviousImage();
            RaisePropertyChanged(nameof(CurrentImage));
        }

        public override void Dispose()
        {
            // Full-size bitmaps are large; only thumbnails stay loaded.
            ImageManager?.UnloadFullImages();
            base.Dispose();
        }
    }
}
