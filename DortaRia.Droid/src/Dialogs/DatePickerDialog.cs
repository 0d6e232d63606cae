/*
 * Asks the user for a date in a non-cancelable dialog. SetDate seeds the view model, ShowDialog
 * blocks until the OK button calls Dispose, and the caller then receives the view model's Result.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using System;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using Button = Android.Widget.Button;

namespace DortaRia.Droid.Dialogs
{
    public class DatePickerDialog : DialogFragmentBase<DateTime>, IDatePickerDialog
    {
        public new IDatePickerDialogViewModel ViewModel => (IDatePickerDialogViewModel)base.ViewModel;

        public DatePickerDialog()
        {
            base.ViewModel = (MvvmCross.ViewModels.IMvxViewModel)UI.Resolve<IDatePickerDialogViewModel>();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();
            var layoutId = Resource.Layout.DatePickerDialogLayout;
            var view = this.BindingInflate(layoutId, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            AlertDialog dialog = builder.Create();
            // Taps outside are ignored, so OK is the only way out.
            dialog.SetCanceledOnTouchOutside(false);

            var okButton = view.FindViewById<Button>(Resource.Id.okbtn);
            okButton.Click += OkButton_Click;

            return dialog;
        }

        public void SetDate(DateTime value)
        {
            ViewModel.SetDate(value);
        }

        /// <summary>
        /// Hides the parameterless base ShowDialog, which returns nothing, so callers get the
        /// chosen date.
        /// </summary>
        public new DateTime ShowDialog()
        {
            return ShowDialog(() =>
            {
                return ViewModel.Result;
            });
        }

        private void OkButton_Click(object sender, EventArgs args)
        {
            Dispose();
        }
    }
}
