/*
 * Shows a supervisor authorization dialog that cannot be cancelled and returns the view model's
 * Result as a FahrerInfo. The view model ends the dialog through CloseDialog, which closes the
 * dialog and then disposes the view model. Key listeners and a window focus link to the view model
 * are attached during creation.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core.FVDB.Fahrer;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Base;
using DortaRia.Droid.Utils.NfcScanning;

namespace DortaRia.Droid.Dialogs
{
    public class SupervisorAuthorizationDialog : DialogFragmentBase<FahrerInfo>, ISupervisorAuthorizationDialog
    {
        public new ISupervisorAuthorizationDialogViewModel ViewModel
            => (ISupervisorAuthorizationDialogViewModel)base.ViewModel;

        public SupervisorAuthorizationDialog()
        {
            base.ViewModel = UI.Resolve<ISupervisorAuthorizationDialogViewModel>();
            // The dialog is closed first and the view model disposed after it, so the view model
            // must not be used again once it has called CloseDialog.
            ViewModel.CloseDialog = () =>
            {
                DisposeDialog();
                ViewModel.Dispose();
            };
        }

        /// <inheritdoc />
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            var builder = new AlertDialog.Builder(Activity);

            var view = this.BindingInflate(Resource.Layout.SupervisorAuthorizationLayout, null);
            var spinner = view.FindViewById<Controls.AutoCompleteSpinner.AutoCompleteSpinner>(Resource.Id.supervisor_authorization_dialog_driver_id);

            // The spinner may not be in the layout; when it is, its drop-down no longer opens just
            // because it receives focus.
            if (spinner  != null)
            {
                spinner.ShowDropDownWhenFocused = false;
            }

            builder.SetView(view);

            RegisterCommonKeyEventListeners(builder);

            var alertDialog = builder.Create();
            NfcEventSubscriptionHelper.AttachWindowFocusChangedListener(view, ViewModel);

            return alertDialog;
        }

        /// <inheritdoc />
        public FahrerInfo ShowDialog() => base.ShowDialog(() => ViewModel.Result);
    }
}
