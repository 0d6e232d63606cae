/*
 * Asks for a decimal number in a non-cancelable dialog. SetTitle, SetEditValue and
 * SetOnlyIntNumbers configure the view model before ShowDialog. The dialog closes when the view
 * model invokes CloseDialogAction, which is Dispose, and ShowDialog then returns its Result. The
 * OK button here only hides the soft keyboard, so closing is left to the view model.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using System;
using System.Globalization;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using Button = Android.Widget.Button;

namespace DortaRia.Droid.Dialogs
{
    public class DecimalPickerDialog : DialogFragmentBase<decimal>, IDecimalPickerDialog
    {
        EditText _editText;

        public new IDecimalPickerDialogViewModel ViewModel => (IDecimalPickerDialogViewModel)base.ViewModel;

        public DecimalPickerDialog()
        {
            base.ViewModel = (MvvmCross.ViewModels.IMvxViewModel)UI.Resolve<IDecimalPickerDialogViewModel>();
            ViewModel.CloseDialogAction = Dispose;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();
            var layoutId = Resource.Layout.DecimalPickerDialogLayout;
            var view = this.BindingInflate(layoutId, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            AlertDialog dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);

            _editText = view.FindViewById<EditText>(Resource.Id.DF_editText);

            var okButton = view.FindViewById<Button>(Resource.Id.btnOk);
            okButton.Click += OkButton_Click;

            return dialog;
        }

        public void SetTitle(string title)
        {
            ViewModel.Title = title;
        }

        public void SetEditValue(decimal value)
        {
            // Negative values leave the field empty, and other values use the current culture's
            // separator, e.g. 2.5 becomes "2,5" under de-DE.
            ViewModel.EditText = value < 0 ? string.Empty : value.ToString(CultureInfo.CurrentCulture);
        }

        public void SetOnlyIntNumbers(bool onlyInt)
        {
            ViewModel.ShowOnlyInt = onlyInt;
        }

        public new decimal ShowDialog()
        {
            return ShowDialog(() =>
            {
                return ViewModel.Result;
            });
        }

        /// <summary>
        /// Does nothing until OnCreateDialog has found the edit text.
        /// </summary>
        private void HideKeyboard()
        {
            if (_editText != null)
            {
                var imm = (InputMethodManager)_editText.Context.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(_editText.WindowToken, HideSoftInputFlags.None);
            }
        }

        /// <summary>
        /// This handler does not close the dialog itself.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs args)
        {
            HideKeyboard();
        }
    }
}
