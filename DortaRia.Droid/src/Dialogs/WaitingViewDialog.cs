/*
 * Shows a modal waiting dialog built from a bound layout, with no view model of its own; the user
 * can't dismiss it, and code closes it through the Close method of IWaitingViewDialog.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Views;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.Dialogs
{
    public class WaitingViewDialog
        : DialogFragmentBase, IWaitingViewDialog
    {
        public WaitingViewDialog()
        {
            // An empty MvvmCross view model lets the binding inflation in OnCreateDialog run
            // without a real view model.
            ViewModel = new MvxNullViewModel(); 
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // This stops the back button from dismissing the dialog; the outside-touch flag set on
            // the dialog below covers taps around it.
            Cancelable = false;

            // The binding context has to exist before BindingInflate, which inflates the layout
            // through it.
            this.EnsureBindingContextIsSet();

            var view = this.BindingInflate(Resource.Layout.WaitingLayout, null);
            
            var builder = new AlertDialog.Builder(Activity, Resource.Style.WaitDialogStyle);
            
            builder.SetView(view);

            var dialog = builder.Create();

            dialog.SetCanceledOnTouchOutside(false);

            // A transparent window background leaves only the inflated layout visible instead of
            // the dialog's default window background.
            dialog.Window.SetBackgroundDrawable(new
                Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));

            return dialog;
        }

        public void Close()
        {
            Dispose();
        }

        /// <summary>
        /// This override is empty, so this dialog logs nothing through this hook.
        /// </summary>
        protected override void LogDialogEvent(string eventName)
        {
        }
    }
}
