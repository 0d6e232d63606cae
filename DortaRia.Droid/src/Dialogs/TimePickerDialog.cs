/*
 * Time picker dialog that yields a DateTime. The caller seeds the view model with SetTime, then
 * ShowDialog hands back the view model's Result. OnCreateDialog inflates the bound layout, chooses
 * 12- or 24-hour mode from the current culture, and lets the OK button dispose the fragment.
 */
using System;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.Controls;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Controls;
using DortaRia.Droid.Utils;

namespace DortaRia.Droid.Dialogs
{
    public class TimePickerDialog : DialogFragmentBase<DateTime>, ITimePickerDialog
    {
        /// <summary>
        /// Get-only typed view; the constructor therefore assigns base.ViewModel directly.
        /// </summary>
        public new ITimePickerDialogViewModel ViewModel => (ITimePickerDialogViewModel)base.ViewModel;

        public TimePickerDialog()
        {
            base.ViewModel = UI.Resolve<ITimePickerDialogViewModel>();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            EnsureBindingContextIsSet();

            var view = this.BindingInflate(Resource.Layout.TimePickerDialogLayout, null);

            var time = (MvxTimePickerAndroid5Compatible)view.FindViewById(Resource.Id.IxrorioTimePickerDialog_Timepicker);
            // The long time pattern decides the clock: one containing the AM/PM specifier "tt",
            // such as "h:mm:ss tt", gives a 12-hour view, while "HH:mm:ss" gives 24-hour.
            time!.SetIs24HourView(Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern.Contains("tt") ? Java.Lang.Boolean.False : Java.Lang.Boolean.True);

            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            var dialog = builder.Create();
            // Outside touches don't close it either, so the wired OK button is the exit the dialog
            // provides.
            dialog!.SetCanceledOnTouchOutside(false);

            var btnOk = view.FindViewById<Button>(Resource.Id.okbtn);
            btnOk.Click += OkClicked;

            return dialog;
        }

        public void SetTime(DateTime value)
        {
            ViewModel.SetTime(value);
        }

        public DateTime ShowDialog()
        {
            return ShowDialog(() => ViewModel.Result);
        }

        private void OkClicked(object sender, EventArgs args)
        {
            this.Dispose();
        }
    }
}
