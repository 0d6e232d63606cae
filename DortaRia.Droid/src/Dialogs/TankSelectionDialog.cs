/*
 * Lets the driver pick a tank using one of two layouts: a list or the tank selection view,
 * depending on ShowTankList at creation time. ShowDialog returns the selected tank's number and a
 * preset quantity taken from the CustomerPos of its Abladestelle item. With no selection the
 * result is (null, 0), not (null, null). The view model can also close the dialog through
 * CloseAction.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;
using DortaRia.Droid.Base;

namespace DortaRia.Droid.Dialogs
{
    /// <summary>
    /// Tank selection dialog
    /// </summary>
    public class TankSelectionDialog : DialogFragmentBase<(int? number, int? spindle)>, ITankSelectionDialog
    {
        private View _view;
        private Button _btnCancel;
        private Button _btnOk;

        public TankSelectionDialog()
        {
            ViewModel = UI.Resolve<ITankSelectionDialogViewModel>();
        }

        public new ITankSelectionDialogViewModel ViewModel
        {
            get => (ITankSelectionDialogViewModel) base.ViewModel;
            set => base.ViewModel = value;
        }

        /// <inheritdoc />
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            // Read only once. It decides both the layout and which title view gets the title, so
            // both layouts must contain btnCancel and btnOk.
            var showTankList = ViewModel.ShowTankList;

            _view = this.BindingInflate(
                showTankList ? Resource.Layout.DialogListSelectionLayout : Resource.Layout.TankSelectionLayout,
                null);

            var builder = new AlertDialog.Builder(Activity);

            _btnCancel = _view.FindViewById<Button>(Resource.Id.btnCancel);
            _btnOk = _view.FindViewById<Button>(Resource.Id.btnOk);

            _view.FindViewById<TextView>(showTankList ? Resource.Id.dialogListTitle : Resource.Id.tvtankselection)
                .SetText(Resource.String.TankSelection_Title);
            

            builder.SetView(_view);

            var alertDialog = builder.Create();

            // The cancel handler is attached only if cancelling is enabled when the dialog is
            // created.
            _btnCancel.Enabled = ViewModel.CancelEnabled;
            if (_btnCancel.Enabled)
            {
                _btnCancel.Click += (a, b) =>
                {
                    // Clearing the selection makes ShowDialog return (null, 0).
                    ViewModel.SelectedTank = null;
                    DisposeDialog();
                };
            }

            // OK closes the dialog and keeps the current selection as the result.
            _btnOk.Click += (a, b) =>
            {
                DisposeDialog();
            };

            var d = alertDialog;

            // Lets the view model close the dialog.
            ViewModel.CloseAction += () => DisposeDialog();

            return d;
        }

        /// <inheritdoc />
        public new (int? TankId, int? PresetQuantity) ShowDialog() => base.ShowDialog(() => 
        (
            ViewModel.SelectedTank?.Number, 
            (((Abladestelle)ViewModel.SelectedTank?.Item)?.CustomerPos ?? 0)
        ));
    }
}
