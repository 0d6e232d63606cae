using System;
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Droid.Dialogs
{
    /// <summary>
    /// Non-modal progress dialog for imports; the caller drives it and closes it with Close.
    /// </summary>
    public class ImportStatusDialog : DialogFragmentBase, IImportStatusDialog
    {
        public new IImportStatusDialogViewModel ViewModel
        {
            get { return (IImportStatusDialogViewModel) base.ViewModel; }
        }

        public ImportStatusDialog()
        {
            base.ViewModel = (IMvxViewModel)UI.Resolve<IImportStatusDialogViewModel>();
        }


        
        /// <summary>
        /// Create the Dialog.
        /// </summary>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            View dialogView = this.BindingInflate(Resource.Layout.ImportStatusDialogLayout, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(dialogView);

            AlertDialog dialog = builder.Create();

            return dialog;
        }
        /// <summary>
        /// Pass the Progressbar to the caller.
        /// </summary>
        public IProgressBar Progress { get { return ViewModel.ProgressBar; } }
        /// <summary>
        /// Update the Textview with "Copy 1 of 2 ..."
        /// </summary>
        /// <param name="index"></param>
        /// <param name="all"></param>
        /// <param name="newText"></param>
        public void SetStatusText(int index, int all, String newText)
        {
            // The counter is shown only for more than one item, e.g. index 1, all 2, "Copy" gives
            // "[1/2] Copy"; for one item the plain text is shown.
            ViewModel.Message =  all > 1 ? String.Format("[{0}/{1}] {2}", index, all, newText) : newText;
        }

        /// <summary>
        /// Sets the zero point of the progressbar
        /// </summary>
        public void ResetProgress()
        {
            ViewModel.ProgressBar.Value = 0;
        }

        /// <summary>
        /// Close the importdialog
        /// </summary>
        public void Close()
        {
            this.Dispose();
        }
    }
}
