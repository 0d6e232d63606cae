/*
 * Shows a dialog that cannot be cancelled, in which a Bluetooth printer is chosen; its content is
 * entirely bound from the view model. No button handlers are wired here, so the dialog closes only
 * when the view model invokes its CloseDialog delegate.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Base;
using DortaRia.Droid.Utils.NfcScanning;

namespace DortaRia.Droid.Dialogs
{
    public class SelectBluetoothPrinterDialog : DialogFragmentBase, ISelectBluetoothPrinterDialog
    {
        public ISelectBluetoothPrinterDialogViewModel ViewModel
        {
            get => (ISelectBluetoothPrinterDialogViewModel) base.ViewModel;
            set => base.ViewModel = value;
        }

        public SelectBluetoothPrinterDialog()
        {
            ViewModel = UI.Resolve<ISelectBluetoothPrinterDialogViewModel>();
            // This delegate is the dialog's only way to close, because Cancelable is false and no
            // click handlers are attached.
            ViewModel.CloseDialog = DisposeDialog;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            var builder = new AlertDialog.Builder(Activity);

            var view = this.BindingInflate(Resource.Layout.SelectBluetoothPrinterLayout, null);
            builder.SetView(view);

            // The listeners are registered on the builder before Create so that they apply to the
            // dialog it builds.
            RegisterCommonKeyEventListeners(builder);

            var alertDialog = builder.Create();
            // Uses the helper to connect the view's window focus changes to the view model.
            NfcEventSubscriptionHelper.AttachWindowFocusChangedListener(view, ViewModel);

            return alertDialog;
        }
    }
}
