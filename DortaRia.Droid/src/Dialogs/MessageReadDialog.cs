/*
 * Shows one message in a dialog that back presses and outside taps cannot close, bound to a view
 * model resolved through UI. ShowDialog returns that view model's Message once the dialog is done.
 * The view model receives DisposeDialog as its CloseDialog callback, so the view model, not any
 * button wired here, closes the dialog.
 */
using MvvmCross.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Views;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;

namespace DortaRia.Droid.Dialogs
{
    public class MessageReadDialog : DialogFragmentBase<ShortMessage>, IMessageReadDialog
    {
        public new IMessageReadViewModel ViewModel
        {
            get => (IMessageReadViewModel)base.ViewModel;
            set => base.ViewModel = (IMvxViewModel)value;
        }

        private ShortMessage DialogResult => ViewModel.Message;


        public MessageReadDialog()
        {
            ViewModel = UI.Resolve<IMessageReadViewModel>();
            ViewModel.CloseDialog = DisposeDialog;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {   
            // The binding context must exist before BindingInflate, so the layout's bindings have
            // a view model to attach to.
            this.EnsureBindingContextIsSet();

            View view = this.BindingInflate(Resource.Layout.MessageReadDialogLayout, null);


            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            AlertDialog dialog = builder.Create();
            // Both the dialog and the fragment are made non-cancelable, so back presses and
            // outside taps do not dismiss it.
            dialog.SetCancelable(false);
            Cancelable = false;

            return dialog;

        }

        public ShortMessage ShowDialog()
        {
            return ShowDialog(() => DialogResult);
        }

        public override void Dispose()
        {
            ((IDisposable)ViewModel).Dispose();
            base.Dispose();
        }
    }
}
