/*
 * Base fragment that connects its lifecycle to app-wide services. On resume it records its view
 * model type on the work context as the shown fragment and saves view state, unless
 * SaveViewStateEnabled is turned off. It starts laser barcode scanning on resume and stops it on
 * pause. OnCreateView reapplies the work context theme to the host activity. OnViewCreated applies
 * tagged backgrounds, except in DortaRiaTabFragment, and attaches the NFC focus listener.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Views;
using DortaRia.Common;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Mobile.Ppcc.Droid.ViewBaseClasses;
using DortaRia.Mobile.Ppcc.Droid.ViewHelpers;
using MvvmCross.Platforms.Android;
using DortaRia.Core.Localization.Texts;
using DortaRia.Droid.ViewHelpers.Themes;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.Platforms.Android.Views.Fragments;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.App;
using SkiaSharp;
using System.Diagnostics;
using DortaRia.Droid.ApplicationService;
using DortaRia.Core.ViewModels;
using DortaRia.Core.ViewContracts.Utils;
using MvvmCross.Navigation;
using DortaRia.Mobile.Ppcc.Navigation;
using DortaRia.Core.Utils;

namespace DortaRia.Droid.ViewBaseClasses
{
    public class DortaRiaFragment : MvvmCross.Platforms.Android.Views.Fragments.MvxFragment
    {
        /// <summary>
        /// Subclasses set this to false to skip recording the shown view model and saving view
        /// state on resume.
        /// </summary>
        protected bool SaveViewStateEnabled = true;

        public override void OnResume()
        {
            base.OnResume();

            if (SaveViewStateEnabled)
            {
                ((WorkContext)UI.Resolve<IWorkContext>()).CurrentlyShownFragmentViewModel = ViewModel.GetType();

                ViewStateSaver.SaveViewState();
            }
            (ViewModel as IViewModelWithScanners)?.BarcodeScanner?.StartReceivingBarcodesFromLaserScanner();
        }

        public override void OnPause()
        {
            base.OnPause();
            (ViewModel as IViewModelWithScanners)?.BarcodeScanner?.StopReceivingBarcodesFromLaserScanner();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without a view model, the app's launch intent is started with ClearTask and NewTask,
            // so it becomes the root of a fresh task. The current host activity is then finished.
            if (ViewModel == null)
            {
                var intent = Activity.BaseContext.PackageManager.GetLaunchIntentForPackage(Activity.BaseContext.PackageName);
                intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                Activity.StartActivity(intent);
                Activity.Finish();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            IWorkContext wc;
            if (UI.TryResolve(out wc))
            {
                ThemeUtils.OnActivityCreateSetTheme(Activity, wc);
            }
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if(!(this is DortaRiaTabFragment))
                ViewHelpers.ViewBackgroundHelper.SetBackgroundForViewsWithTag(view, "set_background");
            Utils.NfcScanning.NfcEventSubscriptionHelper.AttachWindowFocusChangedListener(view, ViewModel);
        }
    }
}
