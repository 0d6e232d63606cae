/*
 * Edits a product text in a full-width dialog with the soft keyboard kept open. ShowDialog(pos)
 * prepares the view model's text field for the position, shows the dialog and saves the text
 * unless Cancel was pressed. The overload taking a string seeds DialogText first and returns the
 * edited text, or returns the input unchanged on cancel. The Done and Cancel buttons both close
 * the dialog, and Cancel also sets _cancel.
 */
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using Android.App;
using Android.Content.Res;
using Orientation = Android.Content.Res.Orientation;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Views;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Utils;

namespace DortaRia.Droid.Dialogs
{
    public class NewProductTextDialog : DialogFragmentBase, INewProductTextDialog
    {
        /// <summary>
        /// This is set only by the Cancel button and is read after ShowDialog returns to decide
        /// between saving and discarding the text.
        /// </summary>
        private bool _cancel;

        public new INewProductTextDialogViewModel ViewModel
        {
            get => (INewProductTextDialogViewModel)base.ViewModel;
            set => base.ViewModel = (IMvxViewModel)value;
        }

        public NewProductTextDialog()
        {
            ViewModel = UI.Resolve<INewProductTextDialogViewModel>();
        }

        public override void OnStart()
        {
            base.OnStart();

            if (Dialog != null)
            {
                var margin_top = Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_vertical);
                Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                // Only portrait adds a top inset. In landscape the window stays full size with no
                // padding.
                if (Resources.Configuration.Orientation == Orientation.Portrait)
                {
                    DialogResizeHelper.SetPadding(Dialog, 0, margin_top, 0, 0);
                }
                // Requests that the soft keyboard stay visible whenever the dialog window has
                // focus.
                Dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            View view = this.BindingInflate(Resource.Layout.NewProductTextDialogLayout, null);
            Button btnDone = view.FindViewById<Button>(Resource.Id.btnDone);
            Button btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);

            // The FindViewById results are used without null checks, so the layout must contain
            // both buttons.
            btnDone.Click += JProcessDone;
            btnCancel.Click += JProcessCancel;

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            builder.SetView(view);

            return builder.Create();
        }

        public void ShowDialog(int pos)
        {
            ViewModel.SetTextField(null, pos, false);

            ShowDialog();

            if (!_cancel)
            {
                ViewModel.SaveText();
            }
        }

        public string ShowDialog(int pos, string txt)
        {
            ViewModel.DialogText = txt;

            ShowDialog(pos);

            if (!_cancel)
            {
                return ViewModel.DialogText;
            }

            // On cancel the caller gets back exactly what it passed in: "abc" stays "abc" whatever
            // was typed.
            return txt;
        }

        void JProcessDone(object sender, System.EventArgs args)
        {
            DisposeDialog();
        }

        void JProcessCancel(object sender, System.EventArgs args)
        {
            _cancel = true;
            DisposeDialog();
        }
    }
}
