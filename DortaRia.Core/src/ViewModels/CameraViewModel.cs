/*
 * Camera screen model that hands all file work to an image store taken from the work context's
 * unserialized view parameters. It reports where to write the next picture, the image name and
 * path, and whether to save a thumbnail. Each taken picture goes to the store and sets a static
 * flag. Disposal removes the store from the context and then runs any pending done callback.
 */
using System;

using DortaRia.Core.FormManager;
using DortaRia.Core.Utils.Images;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;

namespace DortaRia.Core.ViewModels
{
    public class CameraViewModel : DortaRiaBaseViewModel, ICameraViewModel
    {
        private readonly IImageStore _storageProvider;

        /// <summary>
        /// Static, so shared by every instance; it is set true after each picture and is not
        /// cleared anywhere in this class.
        /// </summary>
        public static bool NewPictureTaken;

        public CameraViewModel()
        {
            IWorkContext workContext = UI.Resolve<IWorkContext>();
            _storageProvider = workContext.GetViewParameter<IImageStore>(ViewParameterNotSerialized.ImageStore);
            IsRunningUIAutomation = workContext.GetViewParameterOrDefault<bool>(ViewParameterNotSerialized.IsRunningUiAutomation);
        }


        public bool SaveThumbnail 
            => _storageProvider.SaveThumbnail;

        public bool IsRunningUIAutomation { get; }

        public string GetOutputFilePath()
        {
            return _storageProvider.GetOutputFilePath();
        }

        public void PictureTaken(string path)
        {
            _storageProvider.PictureTaken(path);
            NewPictureTaken = true;

        }

        public string GetImageName()
        {
            // Asks the store for the file name at index 0.
            return _storageProvider.GetImageFileName(0);
        }

        public string GetImagePath()
        {
            return _storageProvider.GetImagePath();
        }

        public override void Dispose()
        {
            Common.MobileLogging.Log.Trace("CameraViewModel: Dispose");
            var workContext = UI.Resolve<IWorkContext>();

            // The store is removed before base disposal and before the done callback runs, so the
            // callback no longer finds it among the view parameters.
            workContext.ViewParametersNotSerialized.Remove(ViewParameterNotSerialized.ImageStore);

            base.Dispose();

            Action action = workContext.GetViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionDone);
            if (action != null)
            {
                action();
                // Removing the callback after it runs means a second dispose does not fire it
                // again.
                workContext.ViewParametersNotSerialized.Remove(ViewParameterNotSerialized.ActionDone);
            }

        }

    }
}
