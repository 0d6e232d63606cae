/*
 * Print options dialog for tours. OnCreateDialog asks the view model to build its print options
 * before inflating the bound layout, then wires three controls. OK processes the chosen options,
 * disposes the view model and dismisses, while Cancel disposes and dismisses without processing.
 * Tapping the printer status view selects a printer and leaves the dialog open, and
 * ActiveTourExists passes straight through to the view model.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Utils;

namespace DortaRia.Droid.Dialogs
{
    public class TourPrintDialog : DialogFragmentBase, ITourPrintDialog
    {
        private Button _btnOk;
        private Button _btnCancel;

        private View _printerStatus;

        public new ITourPrintDialogViewModel ViewModel { get => (ITourPrintDialogViewModel)base.ViewModel; set => base.ViewModel = value; }

        public bool ActiveTourExists 
        { 
            get => ViewModel.ActiveTourExists;
            set => ViewModel.ActiveTourExists = value; 
        }

        public TourPrintDialog()
        {
            ViewModel = UI.Resolve<ITourPrintDialogViewModel>();
        }

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            // Runs on every dialog creation and before the layout is inflated and bound.
            ViewModel.CreatePrintOptions();
            Cancelable = false;

            EnsureBindingContextIsSet();

            var builder = new Android.App.AlertDialog.Builder(Activity);
            var view = this.BindingInflate(Resource.Layout.TourPrintLayout, null);
            builder.SetView(view);

            _btnOk = view.FindViewById<Button>(Resource.Id.btnOk);
            _btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
            _printerStatus = view.FindViewById<View>(Resource.Id.printstatus);

            var dialog = builder.Create();


            _btnOk.Click += (sender, e) =>
            {
                // The result is processed before the view model is disposed on the next line.
                ViewModel.ProcessPrintDialogResult();
                ViewModel.Dispose();
                Dismiss();
            };

            _btnCancel.Click += (sender, e) =>
            {
                ViewModel.Dispose();
                Dismiss();
            };

            // Selecting a printer keeps the dialog open so the user can still confirm or cancel.
            _printerStatus.Click += (sender, e) =>
            {
                ViewModel.SelectPrinter();
            };

            return dialog;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Fixed padding of 30 left and right, 100 top and 0 bottom for every orientation,
            // instead of dimension resources.
            Dialog.SetPadding(30,100,30,0);
        }
    }
}
