/*
 * Takes a photo, or a screenshot during UI automation, writes it to a file path supplied by the
 * view model, and hands that path back to the view model. The flow is OnCreate, then the camera
 * permission check, then CaptureImage, then an external camera app, then OnActivityResult, then
 * ProcessPictureTaken on a background task. _pictureFile is the state these steps share. It is
 * saved and restored through the instance-state bundle, so the path is kept if the activity is
 * recreated while the camera app is open. Processing makes an optional thumbnail from the full
 * image first, then downsamples the full image in place. The view model is disposed at the end.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.IO;
using System;
using System.IO;
using System.Threading.Tasks;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using static DortaRia.Core.UI;
using DortaRia.Core.Utils.Images;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.ViewBaseClasses;
using File = Java.IO.File;
using Log = DortaRia.Common.MobileLogging.Log;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "DortaRia")]
    public class CameraView : DortaRiaPermissionsActivity<ICameraViewModel>
    {
        /// <summary>
        /// Request code that tags the camera intent, so OnActivityResult can ignore results from
        /// any other request.
        /// </summary>
        private const int RequestImageCapture = 1;
        /// <summary>
        /// Compression quality from 0 to 100, used for every bitmap this class writes. Android
        /// ignores it for PNG output.
        /// </summary>
        private const int ImageQuality = 80;

        /// <summary>
        /// Target file for the capture. It is shared by capture, processing and state saving. Its
        /// path is stored under the "file" key.
        /// </summary>
        private File _pictureFile;

        protected override string[] RequiredPermissions => new string[]
        {
            Manifest.Permission.Camera
        };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if(savedInstanceState != null)
            {
                // An empty string means no path was saved, and then _pictureFile stays null.
                var savedPictureFilePath = savedInstanceState.GetString("file", "");
                if(!"".Equals(savedPictureFilePath))
                {
                    _pictureFile = new File(savedPictureFilePath);
                }
            }

            //check if device has a camera
            if(!this.ApplicationContext.PackageManager.HasSystemFeature(Android.Content.PM.PackageManager.FeatureCamera))
            {
                Log.Trace("The device has no camera! Aborting using camera features");
                Toast.MakeText(this, "The device has no camera! Photo features will be unavailable.", ToastLength.Long).Show();
                // The else branch below is what keeps the permission check and capture from
                // starting here. Finish alone does not stop the rest of OnCreate.
                Finish();
            }
            else
            {
               CheckPermissionsAndContinueWhenGranted();
            }
        }

        protected override void OnSaveInstanceState(Bundle outState) 
        {
            base.OnSaveInstanceState(outState);

            Log.Trace("outState is null:" + (outState == null));
            Log.Trace("_pictureFile is null: " + (_pictureFile == null));

            // The path is written only when a file already exists. OnCreate reads this same "file"
            // key when the activity is recreated.
            if (outState != null && _pictureFile != null)
            {
                outState.PutString("file", _pictureFile.Path);
            }
        }

        protected override void OnRequiredPermissionsGranted()
        {
            // Capture starts only after the camera permission check reports success.
            CaptureImage();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode != RequestImageCapture)
            {
                return;
            }

            if (resultCode == Result.Ok)
            {
                Log.Trace("Image taken, status OK returned.");
                var waitDialog = UI.Resolve<IWaitingViewDialog>();
                waitDialog.ShowDialogNonBlocking();
                // The wait dialog is closed from ProcessPictureTaken's finally block, so it closes
                // even if processing throws.
                ProcessPictureTaken(() => waitDialog.Dispose());
            }
            else if(resultCode == 0)
            {
                Log.Trace("Photo cancelled");
                UploadImageStore.DeleteTempImages();
                ViewModel.Dispose();
            }
        }

        private void ProcessPictureTaken(Action finalAction)
        {
            // Decoding and rewriting the image runs off the UI thread. The result reaches the view
            // model from this background task.
            Task.Run(() =>
            {
                try
                {
                    Log.Trace("ProcessPictureTaken: Started processing the captured picture");

                    if (ViewModel.SaveThumbnail)
                    {
                        // The thumbnail must be made before ResizeFullPicture, because the resize
                        // overwrites the original file in place.
                        CreateThumbnail();
                    }

                    ResizeFullPicture();

                    ViewModel.PictureTaken(_pictureFile.AbsolutePath);
                }
                catch (System.Exception ex)
                {
                    // Any failure is only logged. PictureTaken is then skipped, but the dialog
                    // still closes and the view model is still disposed below.
                    Log.Error($"An error occured while resizing and writing image. Error: {ex.Message}");
                }
                finally
                {
                    //make sure the wait view gets closed
                    finalAction?.Invoke();
                }
                Log.Trace("ProcessPictureTaken: Captured picture processed");
                ViewModel.Dispose();
            });
        }

        private void CreateThumbnail()
        {
            Log.Trace("CreateThumbnail: Started creating the thumbnail");
            //Work out the height of the image to be used
            var metrics = new DisplayMetrics();
            this.WindowManager.DefaultDisplay.GetMetrics(metrics);

            var bmOptions = new BitmapFactory.Options() { InJustDecodeBounds = true };
            // With InJustDecodeBounds set, only the image dimensions are read into bmOptions and
            // no pixels are loaded.
            BitmapFactory.DecodeFile(_pictureFile.AbsolutePath, bmOptions);
            var finalHeight = bmOptions.OutHeight;
            var targetHeight = (int)(120d * metrics.Density);
            // Integer division gives the downsampling factor. For example, with a 3000 px tall
            // photo at density 2, the target is 240 and 3000 / 240 = 12. Max keeps the factor at
            // least 1 when the photo is shorter than the target, where the division would give 0.
            var scaleFactor = Math.Max(finalHeight / targetHeight, 1);

            bmOptions.InSampleSize = scaleFactor;

            Log.Trace("CreateThumbnail: Thumbnail created");
            WritePictureFile(bmOptions, _pictureFile.AbsolutePath, ImageThumbnail.GetThumbnailPath(_pictureFile.AbsolutePath));
        }

        private void ResizeFullPicture()
        {
            Log.Trace("ResizeFullPicture: Started");
            var bmOptions = new BitmapFactory.Options() { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(_pictureFile.AbsolutePath, bmOptions);
            var height = (double)bmOptions.OutHeight;
            var width = (double)bmOptions.OutWidth;

            // The longer side is brought down toward 2048 px. For example, 6000x4000 gives 6000 /
            // 2048 ≈ 2.93, and InSampleSize 2 yields 3000x2000.
            var scaleFactor = width > height ? Math.Max(width / 2048, 1) : Math.Max(height / 2048, 1); 
            // Factors just above 1 would truncate to 1 and skip downsampling. For example, 4000 /
            // 2048 ≈ 1.95 is forced up to 2, giving 2000x1500. A factor of exactly 1 or less
            // leaves the image at full size.
            if (scaleFactor > 1 && scaleFactor < 2)
            {
                bmOptions.InSampleSize = 2;
            }
            else
            {
                bmOptions.InSampleSize = (int)scaleFactor;
            }

            Log.Trace("ResizeFullPicture: Finished");
            // The source and target paths are the same, so the original file is replaced by the
            // downsampled version.
            WritePictureFile(bmOptions, _pictureFile.AbsolutePath, _pictureFile.AbsolutePath);
        }

        private static void WritePictureFile(BitmapFactory.Options bmOptions, string origPath, string newPath)
        {
            Log.Trace("WritePictureFile: Started");
            // Turning off bounds-only mode makes the next decode load the pixels, using the
            // InSampleSize already set on bmOptions.
            bmOptions.InJustDecodeBounds = false;
            bmOptions.InPurgeable = true;

            var bitmap = BitmapFactory.DecodeFile(origPath, bmOptions);
            using (var fs = new FileStream(newPath, FileMode.Create))
            {
                // The format comes from the original path, so the thumbnail is written in the same
                // format as the photo.
                bitmap.Compress(GetCompressFormat(origPath), ImageQuality, fs);
                fs.Flush();
                // Recycle frees the bitmap's pixel memory right away, since full-size photos are
                // large.
                bitmap.Recycle();
            }
            Log.Trace("WritePictureFile: Finished");
        }

        private static Bitmap.CompressFormat GetCompressFormat(string filename)
        {
            // The match is on the file name ending, case-insensitive. Any name not ending in "png"
            // is written as JPEG.
            if(filename.EndsWith("png", StringComparison.InvariantCultureIgnoreCase))
            {
                return Bitmap.CompressFormat.Png;
            }

            return Bitmap.CompressFormat.Jpeg;
        }

        private void CaptureImage()
        {
            // A capture starts only when no file is known yet. After a recreation that restored
            // _pictureFile, no second capture is started.
            if(_pictureFile == null)
            {
                _pictureFile = new File(ViewModel.GetOutputFilePath());
                if(_pictureFile == null)
                {
                    Toast.MakeText(this, "Could not create picture file and/or folder.", ToastLength.Long).Show();
                    Finish();
                    return;
                }
                Log.Trace("CaptureImage: file -'" + _pictureFile.Name + "' created to save the captured image");

                if(ViewModel.IsRunningUIAutomation)
                {
                    TakeScreenshot();
                }
                else
                {
                    StartCamera();
                }
            }


        }

        private void StartCamera()
        {
            var intent = new Intent(MediaStore.ActionImageCapture);

            // The content URI comes from the FileProvider registered under this authority. The
            // authority string must match the provider declared for the app.
            var photoURI = AndroidX.Core.Content.FileProvider.GetUriForFile(this,"dortaria.app.fileprovider",_pictureFile);
            // With ExtraOutput set, the camera app writes the full-size image straight to
            // _pictureFile. That is why OnActivityResult never reads the returned Intent.
            intent.PutExtra(MediaStore.ExtraOutput, photoURI);

            // When no activity can handle the capture intent, nothing is started and no result
            // ever arrives.
            if (intent.ResolveActivity(this.PackageManager) != null)
            {
                StartActivityForResult(intent,RequestImageCapture);
            }
        }

        private void TakeScreenshot()
        {
            Task.Run(async () =>
            {
                try
                {
                    Log.Trace("Taking Screenshot...");
                    // Waits one second before drawing the window.
                    await Task.Delay(TimeSpan.FromSeconds(1)); // Delay
                    var view = Window.DecorView.RootView;
                    // Renders the current root view into an ARGB bitmap the size of the view. This
                    // image stands in for a camera photo.
                    var screenshotBitmap = global::Android.Graphics.Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
                    var canvas = new global::Android.Graphics.Canvas(screenshotBitmap);
                    view.Draw(canvas);
                    using (var outStream = new FileStream(_pictureFile.AbsolutePath, FileMode.Create))
                    {
                        screenshotBitmap.Compress(GetCompressFormat(_pictureFile.AbsolutePath), ImageQuality, outStream);
                    }

                    Log.Trace($"ImagePath: {_pictureFile.AbsolutePath}");
                    RunOnUiThread(() => Toast.MakeText(this, "Screenshot saved!", ToastLength.Long).Show());

                    // The screenshot goes through the same processing as a real photo. It passes
                    // null because no wait dialog was shown.
                    ProcessPictureTaken(null);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error while taking Screenshot");
                }
            });
        }
    }
}
