/*
 * Keeps a view model's NFC handler attached to its scanner's NfcTagScanned event only while the
 * view's window has focus. AttachWindowFocusChangedListener creates one helper per view and
 * registers it with the view's tree observer; each focus change then runs HandleWindowFocusChange,
 * which unsubscribes and, on gaining focus, subscribes again. For fragment view models, CloseView
 * removes the listener, unsubscribes and clears the helper's reference.
 */
using System;
using Android.Runtime;
using Android.Views;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Utils;
using MvvmCross.ViewModels;

namespace DortaRia.Droid.Utils.NfcScanning
{
    /// <summary>
    /// Ties the NFC subscription to window focus, so only the focused view's view model receives
    /// tag scans.
    /// </summary>
    internal class NfcEventSubscriptionHelper : Java.Lang.Object, ViewTreeObserver.IOnWindowFocusChangeListener
    {
        /// <summary>
        /// Cleared on dispose or close; after that, focus changes do nothing because
        /// HandleWindowFocusChange returns early on null.
        /// </summary>
        private IViewModelWithScanners _viewModel;

        /// <summary>
        /// Private, so helpers come only from AttachWindowFocusChangedListener.
        /// </summary>
        private NfcEventSubscriptionHelper(IViewModelWithScanners viewModel) : base()
        {
            _viewModel = viewModel;
        }

        public void OnWindowFocusChanged(bool hasFocus)
        {
            HandleWindowFocusChange(hasFocus, _viewModel);
        }
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            if (isDisposing)
            {
                _viewModel = null;
            }
        }

        public static void HandleWindowFocusChange(bool hasFocus, IViewModelWithScanners viewModel)
        {
            // A null view model or scanner means there is nothing to subscribe, which also covers
            // a helper whose reference was cleared.
            if (viewModel?.NfcScanner == null)
                return;

            try
            {
                // Removing before adding keeps at most one subscription even after repeated focus
                // events.
                viewModel.NfcScanner.NfcTagScanned -= viewModel.ProcessNfcTagScan;
                if (hasFocus)
                {
                    viewModel.NfcScanner.NfcTagScanned += viewModel.ProcessNfcTagScan;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown, so a focus change never throws back into the
                // view tree.
                Log.Error(ex, nameof(HandleWindowFocusChange));
            }
        }

        public static void AttachWindowFocusChangedListener(View view, IMvxViewModel viewModel)
        {
            // View models without a scanner get no listener at all.
            if (viewModel is IViewModelWithScanners viewModelWithScanners && viewModelWithScanners.NfcScanner != null)
            {
                try
                {
                    var helper = new NfcEventSubscriptionHelper(viewModelWithScanners);
                    view.ViewTreeObserver.AddOnWindowFocusChangeListener(helper);
                    // Assigning replaces any earlier CloseView, so only the latest helper is
                    // removed on close.
                    if (viewModel is IFragmentViewModelWithScanners viewModelWithScannersAndCloseViewAction)
                    {
                        // Closing the fragment removes the listener and drops the view-model
                        // reference, so a closed view no longer resubscribes.
                        viewModelWithScannersAndCloseViewAction.CloseView = () =>
                        {
                            view.ViewTreeObserver.RemoveOnWindowFocusChangeListener(helper);
                            // Passing false only unsubscribes, leaving no handler attached.
                            HandleWindowFocusChange(false, viewModelWithScanners);
                            helper._viewModel = null;
                        };
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, nameof(AttachWindowFocusChangedListener));
                }
            }
        }
    }
}
