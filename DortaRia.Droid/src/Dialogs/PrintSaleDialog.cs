/*
 * Lets the user choose a document type for printing a sale and returns it as a BelegTyp. It reuses
 * the list selection layout, sets that layout's title to the print sale string and hides its
 * Cancel button. The only exit wired here is OK, which just closes the dialog. The result is then
 * read from the view model's SelectedDocumentType.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using DortaRia.Core;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Adapters;

namespace DortaRia.Droid.Dialogs
{
    public class PrintSaleDialog : DialogFragmentBase<BelegTyp>, IPrintSaleDialog
    {
        /// <summary>
        /// These are kept as fields after OnCreateDialog, and only the OK button gets a click
        /// handler.
        /// </summary>
        private View _view;
        private Button _btnCancel;
        private Button _btnOk;

        public PrintSaleDialog()
        {
            ViewModel = UI.Resolve<IPrintSaleDialogViewModel>();
        }

        public new IPrintSaleDialogViewModel ViewModel
        {
            get => (IPrintSaleDialogViewModel)base.ViewModel;
            set => base.ViewModel = (IMvxViewModel)value;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // This is set before building so the dialog ignores back presses and outside taps.
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            _view = this.BindingInflate(Resource.Layout.DialogListSelectionLayout, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            _btnCancel = _view.FindViewById<Button>(Resource.Id.btnCancel);
            _btnCancel.Visibility = ViewStates.Gone;

            _btnOk = _view.FindViewById<Button>(Resource.Id.btnOk);

            TextView txtDialogTitle = _view.FindViewById<TextView>(Resource.Id.dialogListTitle);
            txtDialogTitle.SetText(Resource.String.PrintSale_dialog_title);

            builder.SetView(_view);

            AlertDialog dialog = builder.Create();

            _btnOk.Click += JProcessOK;

            return dialog;
        }

        /// <summary>
        /// Hides the base ShowDialog. The cast requires SelectedDocumentType.Item to hold a
        /// BelegTyp, and a null SelectedDocumentType at that point throws.
        /// </summary>
        public new BelegTyp ShowDialog()
        {
            return ShowDialog(() => (BelegTyp)ViewModel.SelectedDocumentType.Item);
        }

        void JProcessOK(object sender, EventArgs args)
        {
            DisposeDialog();
        }
    }
}
