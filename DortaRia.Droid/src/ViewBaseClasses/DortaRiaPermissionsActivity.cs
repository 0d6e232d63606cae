using Android;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AndroidX.AppCompat.App;
using System.Linq;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using DortaRia.Droid.Utils;
using Dortaria.TextMessage;
using Xamarin.Essentials;
using Resource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.ViewBaseClasses
{
    /// <summary>
    /// Base for activities that must hold RequiredPermissions before continuing; a denial of any
    /// requested permission closes the activity.
    /// </summary>
    public abstract class DortaRiaPermissionsActivity : DortaRiaActivity
    {
        /// <summary>
        /// Request codes let OnRequestPermissionsResult tell the foreground batch from the
        /// background-location request.
        /// </summary>
        private const int RequiredPermissionsRequestCode = 1;
        private const int BackgroundLocationPermissionRequestCode = 2;
        /// <summary>
        /// Null means no permissions are needed and OnRequiredPermissionsGranted runs at once.
        /// </summary>
        protected abstract string[] RequiredPermissions { get; }

        protected abstract void OnRequiredPermissionsGranted();

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            // Forwarded first so Xamarin.Essentials permission requests awaiting this result also
            // complete.
            Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // permissions present in the manifest
            if (requestCode == RequiredPermissionsRequestCode)
            {
                // Any single denial counts as failure, so the activity shows a toast and finishes
                // instead of running without a vital permission.
                if (!PermissionsUtil.CheckAllGranted(grantResults))
                {
                    Toast.MakeText(this, Resource.String.Toast_MissingVitalPermission, ToastLength.Short).Show();
                    Finish();
                }
                else
                    OnRequiredPermissionsGranted();
                return;
            }

            // background permissions
            if (requestCode == BackgroundLocationPermissionRequestCode)
            {
                // Granting background location reuses the same continuation callback as the
                // foreground batch.
                if (!PermissionsUtil.CheckAllGranted(grantResults))
                {
                    Toast.MakeText(this, Resource.String.Toast_MissingVitalPermission, ToastLength.Short).Show();
                    Finish();
                }
                else
                    OnRequiredPermissionsGranted();
            }
        }

        /// <summary>
        /// Only the permissions still denied are requested, so a partial earlier grant is not asked
        /// for again.
        /// </summary>
        protected void CheckPermissionsAndContinueWhenGranted()
        {
            if (RequiredPermissions == null || PermissionsUtil.CheckPermissions(this, RequiredPermissions))
                OnRequiredPermissionsGranted();
            else
            {
                var permissions = PermissionsUtil.GetDeniedPermissions(this, RequiredPermissions);

                // when Permission.ACCESS_FINE_LOCATION is requested, show disclosure dialog before showing Android system location permission dialog
                if (permissions.Any(x => x.Equals(Manifest.Permission.AccessFineLocation)))
                {
                    // Not cancelable, so the system dialog is reached only through the OK button.
                    new AlertDialog.Builder(this)
                        .SetMessage(TextMsgNg.Location_Access_Disclosure_Dialog_Message)
                        .SetCancelable(false)
                        .SetPositiveButton(TextMsgNg.Dialog_ok, (s, e) =>
                        {
                            PermissionsUtil.RequestPermissions(this, RequiredPermissionsRequestCode, permissions);
                        })
                        .Create()
                        .Show();
                }
                else
                {
                    PermissionsUtil.RequestPermissions(this, RequiredPermissionsRequestCode, permissions);
                }
            }
        }

        /// <summary>
        /// Returns true when a dialog was shown; the caller then waits for the permission result or
        /// the cancel path instead of continuing.
        /// </summary>
        protected bool CheckAndRequestBackgroundLocationPermission()
        {
            var showDialog = false;
            // Background permission ACCESS_BACKGROUND_LOCATION need to be request only in Android 11 (API 30) and above
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.R)
            {
                if (!PermissionsUtil.CheckPermissions(this, new string[] { Manifest.Permission.AccessBackgroundLocation }))
                {
                    showDialog = true;
                    var dlgLocationRequest = new AlertDialog.Builder(this)
                        .SetTitle(TextMsgNg.Location_Permission_Dialog_Title)
                        .SetMessage(TextMsgNg.Location_Permission_Dialog_Message)
                        .SetCancelable(false)
                        .SetPositiveButton(TextMsgNg.Dialog_ok, (s, e) =>
                        {
                            PermissionsUtil.RequestPermissions(this, BackgroundLocationPermissionRequestCode, new string[] { Manifest.Permission.AccessBackgroundLocation });
                        })
                        .SetNegativeButton(TextMsgNg.Dialog_cancel, (s, e) =>
                        {
                            Toast.MakeText(this, Resource.String.Toast_MissingVitalPermission, ToastLength.Short).Show();
                            // Declining the background request ends the activity just as a system
                            // denial does.
                            Finish();
                        })
                        .Create();
                    dlgLocationRequest.Show();
                }
            }

            return showDialog;
        }
    }

    /// <summary>
    /// Typed variant; CreateBindingSet gives fluent bindings against TViewModel with this activity
    /// as target.
    /// </summary>
    public abstract class DortaRiaPermissionsActivity<TViewModel> : DortaRiaPermissionsActivity, IMvxAndroidView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        public MvxFluentBindingDescriptionSet<IMvxAndroidView<TViewModel>, TViewModel> CreateBindingSet()
        {
            return new MvxFluentBindingDescriptionSet<IMvxAndroidView<TViewModel>, TViewModel>(this);
        }
    }
}
