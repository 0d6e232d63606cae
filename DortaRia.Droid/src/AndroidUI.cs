/*
 * Gives access to the current foreground Activity through the MvvmCross top-activity service, and
 * lets non-UI code wait for a view to appear or disappear. GetTopActivity resolves the service
 * directly. TryGetTopActivity turns an unregistered service, a missing activity or any exception
 * into false, and IsRunning is built on it. The wait methods poll the top activity with
 * SpinWait.SpinUntil without a timeout, blocking the calling thread until the view model condition
 * holds.
 */
using System;
using Android.App;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using DortaRia.Core;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Forms;
using DortaRia.Core.ViewContracts.GPS;
using DortaRia.Core.ViewContracts.PackageDispatch;
using DortaRia.Core.ViewContracts.Settings;
using DortaRia.Core.ViewModels.Forms;
using DortaRia.Core.ViewModels.GPS;
using DortaRia.Core.ViewModels.PackageDispatch;
using DortaRia.Core.ViewModels.Settings;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Mobile.Ppcc.Core.ViewModels.GPS;
using DortaRia.Mobile.Ppcc.Droid.Activities.GPS;
using DortaRia.Mobile.Ppcc.Droid.Activities.Scan;
using DortaRia.Mobile.Ppcc.Droid.Activities.Settings;
using DortaRia.Mobile.Ppcc.Shared.GPS;

namespace DortaRia.Droid
{
    public class AndroidUI : IUiHelper
    {
        public static Activity GetTopActivity()
        {
            var topActivityProvider = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            return topActivityProvider.Activity;
        }

        public static bool TryGetTopActivity(out Activity activity)
        {
            activity = null;
            try
            {
                if (!Mvx.IoCProvider.TryResolve<IMvxAndroidCurrentTopActivity>(out var topActivityProvider))
                    return false;

                activity = topActivityProvider.Activity;
                // Returns false when the service is registered but no activity is current yet.
                return activity != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void WaitUntilViewIsClosed(IMvxViewModel viewModel)
        {
            System.Threading.SpinWait.SpinUntil(() =>
            {
                // Also satisfied when the top activity is not an IMvxView, because null then
                // differs from a non-null viewModel.
                return !ReferenceEquals((GetTopActivity() as IMvxView)?.ViewModel, viewModel);
            });
        }

        public void WaitUntilViewIsShown(IMvxViewModel viewModel)
        {
            System.Threading.SpinWait.SpinUntil(() =>
            {
                var activityAsView = GetTopActivity() as IMvxView;
                // An activity that is not a DortaRiaActivity counts as resumed.
                return activityAsView != null && ReferenceEquals(activityAsView.ViewModel, viewModel) && ((activityAsView as DortaRiaActivity)?.IsResumed ?? true);
            });
        }

        public void WaitUntilViewIsShown<TViewModel>()
        {
            System.Threading.SpinWait.SpinUntil(() =>
            {
                var activityAsView = GetTopActivity() as IMvxView;
                // Same test as the instance overload, but it matches the view model by type
                // instead of by reference.
                return activityAsView != null && activityAsView.ViewModel is TViewModel && ((activityAsView as DortaRiaActivity)?.IsResumed ?? true); 
            });
        }

        /// <summary>
        /// True only when a top activity can actually be obtained.
        /// </summary>
        public bool IsRunning()
        {
            return TryGetTopActivity(out _);
        }
    }
}
