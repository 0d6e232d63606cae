/*
 * Presents a non-cancelable company password dialog that closes itself only after a successful
 * login. OK asks the view model to log in and dismisses only when that returns true. The portal
 * button toggles the view model's ShowPortalUri flag. The type derives from the non-generic base,
 * so ShowDialog returns nothing and callers read the outcome from the view model.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using System.Threading.Tasks;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Controls.Utils;
using DortaRia.Droid.Utils;
using Button = Android.Widget.Button;
using ImageButton = Android.Widget.ImageButton;

namespace DortaRia.Droid.Dialogs
{
    public class CompanyPasswordDialog : DialogFragmentBase, ICompanyPasswordDialog
    {
        public CompanyPasswordDialog()
        {
            base.ViewModel = (MvvmCross.ViewModels.IMvxViewModel)UI.Resolve<ICompanyPasswordDialogViewModel>();
        }
        public new ICompanyPasswordDialogViewModel ViewModel
            => (ICompanyPasswordDialogViewModel)base.ViewModel;

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();
            var view = this.BindingInflate(Resource.Layout.CompanyPasswordDialogLayout, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            Button okButton = view.FindViewById<Button>(Resource.Id.btnOk);
            ImageButton portalButton = view.FindViewById<ImageButton>(Resource.Id.btnPortal);

            builder.SetView(view);

            AlertDialog dialog = builder.Create();

            okButton.Click += OkButtonPressed;
            portalButton.Click += PortalButtonClick;

            return dialog;
        }

        private void OkButtonPressed(object sender, System.EventArgs args)
        {
            // On a failed login the dialog stays open so the user can try again.
            if (ViewModel.Login())
            {
                DisposeDialog();
            }
        }

        private void PortalButtonClick(object sender, System.EventArgs args)
        {
            // The flip runs on a thread-pool task rather than in the click handler on the UI
            // thread.
            Task.Run(() => { ViewModel.ShowPortalUri = !ViewModel.ShowPortalUri; });
        }
    }
}
