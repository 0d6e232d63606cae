/*
 * Shows a transfer dialog with five animated images plus a title, message and register configs
 * that are bound through its view model. The setters forward to the view model. SetCancelAction
 * must be called before the dialog is created, because OnCreateDialog reads it only once. The
 * animation starts in OnStart and stops when Close or Dispose runs.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Base;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Droid.ViewHelpers;

namespace DortaRia.Droid.Dialogs
{
    public class RegisterTransferConfigDialog : DialogFragmentBase, IRegisterTransferConfigDialog
    {
        private AnimationHelper _animationHelper;
        private System.Action _cancelAction;

        public new IRegisterTransferConfigDialogViewModel ViewModel
            => (IRegisterTransferConfigDialogViewModel) base.ViewModel;

        public RegisterTransferConfigDialog()
        {
            base.ViewModel = UI.Resolve<IRegisterTransferConfigDialogViewModel>();
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The dialog is cancelable only if a cancel action was supplied by this point. A later
            // call to SetCancelAction does not change this.
            Cancelable = _cancelAction != null;
            this.EnsureBindingContextIsSet();

            var view = this.BindingInflate(Resource.Layout.RegisterTransferConfigDialogLayout, null);

            var builder = new AlertDialog.Builder(Activity);

            // The helper is created only here, so it stays null until OnCreateDialog runs; OnStart
            // depends on it already existing.
            _animationHelper = new AnimationHelper(view, new[]
            {
                Resource.Id.DataTransferDialog_imageview1,
                Resource.Id.DataTransferDialog_imageview2,
                Resource.Id.DataTransferDialog_imageview3,
                Resource.Id.DataTransferDialog_imageview4,
                Resource.Id.DataTransferDialog_imageview5
            });

            builder.SetView(view);

            var alertDialog = builder.Create();
            // Even a cancelable dialog is not dismissed by touches outside it.
            alertDialog.SetCanceledOnTouchOutside(false);
            return alertDialog;
        }

        public override void OnStart()
        {
            base.OnStart();

            _animationHelper.StartAnimation();
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            // The caller's callback runs before the base class handles the cancel.
            _cancelAction?.Invoke();

            base.OnCancel(dialog);
        }

        public void SetTitle(string title)
        {
            ViewModel.Title = title;
        }

        public void SetMessage(string message)
        {
            ViewModel.Message = message;
        }

        public void SetRegisterConfigs(IEnumerable<RegisterConfig> registerConfigs)
        {
            // The sequence is copied into a list before it is handed to the view model.
            ViewModel.SetRegisterConfigs(registerConfigs.ToList());
        }

        public void SetCancelAction(System.Action cancelAction)
        {
            _cancelAction = cancelAction;
        }

        public void Close()
        {
            // Closing the dialog is the same as disposing it.
            Dispose();
        }

        public override void Dispose()
        {
            ViewModel.Dispose();
            // The null check covers disposal before OnCreateDialog has created the helper.
            _animationHelper?.StopAnimation();

            base.Dispose();
        }
    }
}
