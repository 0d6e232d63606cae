/*
 * Provides the shared show and close machinery for the app's MvvmCross dialog fragments.
 * ShowDialogNonBlocking posts to the UI thread and either adds the fragment to the top
 * FragmentActivity under a per-instance GUID tag or, under Xamarin.Forms with a theme service,
 * starts a DortaRiaDialogActivity that runs the same open action. ShowDialog then waits on an
 * AutoResetEvent that Dispose sets after dismissing, so a background caller blocks until the
 * dialog closes. The generic subclass reads a result once unblocked and logs it. The view model's
 * laser scanner, if any, takes barcodes only while the fragment is resumed.
 */
using Android.App;
using Android.OS;
using AndroidX.Fragment.App;
using System;
using System.Collections.Generic;
using System.Threading;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Droid.Utils.BarcodeScanning;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Dialogs
{
    public abstract class DialogFragmentBase : MvvmCross.Platforms.Android.Views.Fragments.MvxDialogFragment, IDialogFragmentBase
    {
        /// <summary>
        /// Set by Dispose or by an open that finds no usable activity; being auto-reset, one signal
        /// releases one ShowDialog wait.
        /// </summary>
        private readonly AutoResetEvent _canBeClosed;
        /// <summary>
        /// Unique per instance and used as the fragment tag, as the dialog activity key and in
        /// every log entry.
        /// </summary>
        private readonly string _fragmentTag = Guid.NewGuid().ToString();
        protected bool IsInitialized;

        protected DialogFragmentBase()
        {
            // RetainInstance keeps the fragment, with its view model and wait handle, across
            // configuration changes such as rotation.
            RetainInstance = true;
            _canBeClosed = new AutoResetEvent(false);
        }

        public override void OnDismiss(Android.Content.IDialogInterface dialog)
        {
            dialog?.Dismiss();

            // Inside the dedicated dialog activity, closing the dialog also finishes that activity
            // so no empty screen remains.
            if (Activity is DortaRiaDialogActivity)
            {
                Activity.Finish();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            (ViewModel as IViewModelWithScanners)?.BarcodeScanner?.StartReceivingBarcodesFromLaserScanner();
        }

        public override void OnPause()
        {
            base.OnPause();
            (ViewModel as IViewModelWithScanners)?.BarcodeScanner?.StopReceivingBarcodesFromLaserScanner();
        }

        public void ShowDialogNonBlocking()
        {
            // Built once and run either directly or later by the dialog activity, which looks it
            // up through OpenActions.
            var openAction = new Action<FragmentActivity>(activity =>
            {
                try
                {
                    LogDialogEvent("ShowingDialog");
                    var manager = activity.SupportFragmentManager;
                    var transaction = manager.BeginTransaction();
                    // A fragment already under this tag is removed first so the same tag never
                    // holds two fragments.
                    var fragment = manager.FindFragmentByTag(_fragmentTag);
                    if (fragment != null)
                    {
                        transaction.Remove(fragment);
                    }
                    transaction.Add(this, _fragmentTag);
                    transaction.AddToBackStack(null);
                    // The commit tolerates state loss and is executed at once, so the fragment is
                    // shown even after the activity saved its state and before this action
                    // returns.
                    transaction.CommitAllowingStateLoss();
                    manager.ExecutePendingTransactions();
                }
                catch (Exception e)
                {
                    Log.Error(e, "Exception in action that is executed in ShowDialogNonBlocking. Tag: " + _fragmentTag);
                }
            });


            UI.RunOnUiThread(() =>
            {
                FragmentActivity topActivity = AndroidUI.GetTopActivity() as FragmentActivity;
                // With no usable activity the waiting ShowDialog is released at once instead of
                // blocking forever.
                if (topActivity == null || topActivity.IsDestroyed)
                {
                    _canBeClosed.Set();
                    return;
                }

                IThemeService themeService = null;
                // The theme service is looked up only under Xamarin.Forms; otherwise the fragment
                // goes straight onto the top activity.
                if (UI.IsRunningInXamarinForms)
                {
                    themeService = UI.Resolve<IThemeService>();
                }

                if (themeService == null)
                {
                    openAction(topActivity);
                    return;
                }

                var intent = new Android.Content.Intent(topActivity, typeof(DortaRiaDialogActivity));
                intent.PutExtra("DialogKey", _fragmentTag);
                // Registered before StartActivity so the action is already there when the new
                // activity looks it up by the DialogKey extra.
                DortaRiaDialogActivity.OpenActions[_fragmentTag] = openAction;
                topActivity.StartActivity(intent);
            });
        }

        /// <summary>
        /// Blocks the calling thread until Dispose runs or the dialog cannot be opened, so it must
        /// never be called from the UI thread or it deadlocks.
        /// </summary>
        public void ShowDialog()
        {
            ShowDialogNonBlocking();
            // Block until the dialog is closed
            _canBeClosed.WaitOne();
        }

        /// <summary>
        /// Shows the dialog without blocking and runs the action on the calling thread, then closes
        /// the dialog even if the action threw; exceptions are logged and swallowed.
        /// </summary>
        public void RunWhileShowingDialog(Action action)
        {
            LogDialogEvent("RunWhileShowingDialog-Started");
            ShowDialogNonBlocking();
            try
            {
                action?.Invoke();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Exception in action that is executed in RunWhileShowingDialog. Tag: " + _fragmentTag);
            }
            DisposeDialog();
            LogDialogEvent("RunWhileShowingDialog-Ended");
        }

        /// <summary>
        /// Sizes are in pixels; copying the current attributes keeps every other window setting.
        /// </summary>
        protected void ResizeDialog(int newWidthPx, int newHeightPx)
        {
            if (Dialog == null)
            {
                return;
            }

            var back_attributes = new Android.Views.WindowManagerLayoutParams();
            back_attributes.CopyFrom(Dialog.Window.Attributes);
            back_attributes.Width = newWidthPx;
            back_attributes.Height = newHeightPx;
            Dialog.Window.Attributes = back_attributes;
        }

        /// <summary>
        /// Needs a created dialog because, unlike ResizeDialog, it has no null check; 450 dp
        /// becomes 1350 px at density 3.
        /// </summary>
        protected void SetDefaultHeight()
        {
            var back_attributes = new Android.Views.WindowManagerLayoutParams();
            back_attributes.CopyFrom(Dialog.Window.Attributes);
            back_attributes.Height = DpToPx(450);
            Dialog.Window.Attributes = back_attributes;
        }

        public void DisposeDialog()
        {
            Dispose();
        }

        /// <summary>
        /// Acts only on the SM-T365 model, where the width given in dp is converted to pixels; all
        /// other devices are left untouched.
        /// </summary>
        protected void EditWidthForSamsungTab365(int newWidthPx)
        {
            if (Dialog == null)
            {
                return;
            }

            if (Android.OS.Build.Model != "SM-T365")
            {
                return;
            }

            var back_attributes = new Android.Views.WindowManagerLayoutParams();
            back_attributes.CopyFrom(Dialog.Window.Attributes);

            back_attributes.Width = DpToPx(newWidthPx);

            Dialog.Window.Attributes = back_attributes;
        }

        private int DpToPx(int dp)
        {
            float density = Dialog.Context.Resources.DisplayMetrics.Density;
            // Rounding instead of truncating matters for fractional densities, e.g. 301 dp at
            // density 1.5 is 451.5, which rounds to 452.
            return (int)Math.Round((double)(dp * density));
        }

        /// <summary>
        /// Posted to the UI thread, so it returns before the dialog is gone; the finally signals
        /// the waiting ShowDialog even when the dialog was never added or dismissal failed.
        /// </summary>
        public virtual void Dispose()
        {
            UI.RunOnUiThread(() =>
            {
                try
                {
                    LogDialogEvent("ClosingDialog");
                    FragmentActivity topActivity = AndroidUI.GetTopActivity() as FragmentActivity;
                    if (topActivity == null || topActivity.IsDestroyed || !IsAdded)
                    {
                        Log.Trace("Cannot close dialog because activity either not found or destroyed, or dialog has never been added.");
                        return;
                    }
                    var manager = topActivity.SupportFragmentManager;
                    DismissAllowingStateLoss();
                    manager.ExecutePendingTransactions();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error", $"{GetType().Name}.{nameof(Dispose)}. Tag: {_fragmentTag}");
                }
                finally
                {
                    _canBeClosed.Set();
                }
            });
        }

        protected virtual void LogDialogEvent(string eventName)
        {
            // These three dialog types log at trace level; all others log as events.
            if (this is DataTransferDialog || this is RegisterTransferConfigDialog || this is MessageBoxDialog)
            {
                Log.Trace(eventName, GetDialogEventProperties(), LogCategory.Dialog);
            }
            else
            {
                Log.Event(eventName, GetDialogEventProperties(), LogCategory.Dialog);
            }
        }

        protected Dictionary<string, string> GetDialogEventProperties()
        {
            return new Dictionary<string, string>
            {
                { "Dialog", GetType().Name },
                { "Tag", _fragmentTag }
            };
        }

        /// <summary>
        /// Installs the Honeywell scan-key handler only when the view model has a scanner and that
        /// hardware is available, so it must be called on the builder before Create.
        /// </summary>
        public void RegisterCommonKeyEventListeners(Android.App.AlertDialog.Builder builder)
        {
            if (ViewModel is IViewModelWithScanners viewModelWithScanner
                && viewModelWithScanner.BarcodeScanner != null
                && HoneywellAndroidLaserScanner.IsAvailable())
            {
                builder.SetOnKeyListener(HoneywellAndroidLaserScanner.GetScanKeyHandler(Context));
            }
        }
    }

    public abstract class DialogFragmentBase<T> : DialogFragmentBase
    {
        protected DialogFragmentBase() : base()
        {
        }

        /// <summary>
        /// Blocks like ShowDialog, then evaluates returnFunc after the dialog has closed and logs
        /// the result's string form, or "NULL" for a null result.
        /// </summary>
        public T ShowDialog(Func<T> returnFunc)
        {
            ShowDialog();

            var result = returnFunc();
            var properties = GetDialogEventProperties();
            properties.Add("Result", result?.ToString() ?? "NULL");
            Log.Event("DialogResult", properties, LogCategory.Dialog);

            return result;
        }
    }
}
