/*
 * Lets the user pick a customer contract for an ordered product in a non-cancelable dialog.
 * Callers run InitDialog with the tour position, product and default price before ShowDialog. The
 * view model ends the dialog through its CloseDialog delegate, and ShowDialog then returns the
 * Item of the selected entry, or null when nothing is selected.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class CustomerContractSelectionDialog : DialogFragmentBase<CustomerContractSelectionItem>, ICustomerContractSelectionDialog
    {
        public new ICustomerContractSelectionDialogViewModel ViewModel
        {
            get => (ICustomerContractSelectionDialogViewModel)base.ViewModel;
            // The base stores an MvvmCross view model, so the resolved instance must implement
            // that interface too or the cast throws.
            set => base.ViewModel = (MvvmCross.ViewModels.IMvxViewModel)value;
        }

        public CustomerContractSelectionDialog()
        {
            ViewModel = UI.Resolve<ICustomerContractSelectionDialogViewModel>();
            // Pointing CloseDialog at DisposeDialog lets the view model end the blocking
            // ShowDialog.
            ViewModel.CloseDialog = DisposeDialog;
        }

        public void InitDialog(TourPositionOrder tourPosition, ProductOrder product, decimal defaultPrice)
        {
            ViewModel.Init(tourPosition, product, defaultPrice);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            var view = this.BindingInflate(Resource.Layout.CustomerContractSelectionDialogLayout, null);
            builder.SetView(view);
            return builder.Create();
        }

        public new CustomerContractSelectionItem ShowDialog()
        {
            return ShowDialog(() =>
            {
                return ViewModel.SelectedItem?.Item;
            });
        }
    }
}
