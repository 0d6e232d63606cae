/*
 * Shows a non-cancelable dialog for entering a chiller temperature as a decimal. The constructor
 * resolves the view model, points its close action at Dispose and sets the temperature unit for
 * the current culture. OnCreateDialog inflates the bound layout and prefills and restricts the
 * input field. ShowDialog blocks until Dispose runs and then returns the view model's Result.
 */
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Controls.Utils;
using DortaRia.Droid.Utils;

namespace DortaRia.Droid.Dialogs
{
    public class ChillerTemperatureDialog : DialogFragmentBase<decimal>, IChillerTemperatureDialog
    {
        public new IChillerTemperatureDialogViewModel ViewModel
            => (IChillerTemperatureDialogViewModel)base.ViewModel;

        public ChillerTemperatureDialog()
        {
            base.ViewModel = (MvvmCross.ViewModels.IMvxViewModel)UI.Resolve<IChillerTemperatureDialogViewModel>();
            ViewModel.CloseDialogAction = Dispose;
            ViewModel.Unit = DortaRia.Core.Utils.Utils.GetTemperatureUnitForCurrentCulture();
        }

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();
            var view = this.BindingInflate(Resource.Layout.ChillerTemperatureDialogLayout, null);

            //Set resouce texts
            view.FindViewById<Android.Widget.TextView>(Resource.Id.dialogTitle).Text
                = Dortaria.TextMessage.TextMsgNg.ChillerTemperature_Dialog_Title;

            var etChillerTemperature = view.FindViewById<Android.Widget.EditText>(Resource.Id.etText);
            // Hint and text both start as the current Result formatted with MaxDecimalPlaces
            // digits, e.g. 4 with one place gives "4.0" under en-US.
            etChillerTemperature.Hint = etChillerTemperature.Text = ViewModel.Result.ToString("N" + ViewModel.MaxDecimalPlaces);
            // The filter receives the view model's limits for digits after and before the
            // separator.
            etChillerTemperature.SetFilters(new Android.Text.IInputFilter[] { new DecimalTextInputFilter(ViewModel.MaxDecimalPlaces, ViewModel.MaxLengthBeforeDecimalPlaces) });

            // The signed flag lets the keyboard offer a minus sign, since temperatures can be
            // below zero.
            etChillerTemperature.InputType = Android.Text.InputTypes.ClassNumber
                | Android.Text.InputTypes.NumberFlagDecimal
                | Android.Text.InputTypes.NumberFlagSigned;


            var warningIcon = view.FindViewById<Android.Widget.Button>(Resource.Id.warningIcon);
            // The warning icon only posts the error text to the status bar; it neither validates
            // nor closes the dialog.
            warningIcon.Click += (sender, args) =>
            {
                UI.Resolve<IStatusBarNotify>().SetStatusText(Dortaria.TextMessage.TextMsgNg.ChillerTemperature_Dialog_Error);
            };

            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(Activity);
            builder.SetView(view);
            return builder.Create();
        }

        public decimal ShowDialog()
        {
            return ShowDialog(() => ViewModel.Result);
        }

        /// <summary>
        /// The view model is disposed before the base closes the fragment and releases the waiting
        /// ShowDialog caller.
        /// </summary>
        public override void Dispose()
        {
            ViewModel.Dispose();
            base.Dispose();
        }
    }
}
