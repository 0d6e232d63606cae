/*
 * Shows a non-cancelable list dialog for choosing a bulk plant tank and returns the chosen tank's
 * number. The view model is resolved in the constructor so that Init can fill its tank list before
 * the dialog is shown. OnCreateDialog inflates and binds the layout against that view model, then
 * wires both buttons and the view model's CloseAction to DisposeDialog. ShowDialog reads
 * SelectedBulkPlantTank once the dialog closes, so whatever the bound list or the Cancel handler
 * left there becomes the result.
 */
using _Microsoft.Android.Resource.Designer;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class BulkPlantTankSelectionDialog : DialogFragmentBase<int?>, IBulkPlantTankSelectionDialog
    {
        private View _view;
        private Button _btnCancel, _btnOk;

        public BulkPlantTankSelectionDialog()
        {
            // Resolved here rather than in OnCreateDialog, so Init can be called on a newly
            // constructed dialog before it is shown.
            ViewModel = UI.Resolve<IBulkPlantTankSelectionViewModel>();
        }

        public void Init(int selectedProductId, bool showPreviousSelectedTank = false)
        {
            ViewModel.InitializeBulkPlantTanks(selectedProductId, showPreviousSelectedTank);
        }
        
        /// <summary>
        /// Hides the base property with a typed one; the getter casts, so a base ViewModel of any
        /// other type would throw InvalidCastException.
        /// </summary>
        public new IBulkPlantTankSelectionViewModel ViewModel
        {
            get => (IBulkPlantTankSelectionViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // With Cancelable false, the back button and taps outside do not close the dialog;
            // only the buttons or CloseAction do.
            Cancelable = false;
            // The binding context must exist before BindingInflate, so the inflated layout binds
            // to ViewModel.
            this.EnsureBindingContextIsSet();
            _view = this.BindingInflate(Resource.Layout.DialogListSelectionLayout, null);
            var builder = new AlertDialog.Builder(Activity);

            _btnCancel = _view.FindViewById<Button>(Resource.Id.btnCancel);
            _btnOk = _view.FindViewById<Button>(Resource.Id.btnOk);

            var txtTitle = _view.FindViewById<TextView>(Resource.Id.dialogListTitle);
            txtTitle.SetText(Resource.String.TankSelection_Title);

            builder.SetView(_view);
            var dialog = builder.Create();

            // The Cancel handler is attached only when the view model allows cancelling; it clears
            // the selection, so ShowDialog then yields null.
            _btnCancel.Enabled = ViewModel.CancelEnabled;
            if (_btnCancel.Enabled)
                _btnCancel.Click += (a, b) =>
                {
                    ViewModel.SelectedBulkPlantTank = null;
                    DisposeDialog();
                };

            // OK keeps whatever SelectedBulkPlantTank the bound list has set.
            _btnOk.Click += (a, b) => DisposeDialog();
            ViewModel.CloseAction += () => DisposeDialog();

            return dialog;
        }

        int? IBulkPlantTankSelectionDialog.ShowDialog()
        {
            // No selection gives null.
            return ShowDialog(() => ViewModel.SelectedBulkPlantTank?.Number);
        }
    }
}
