/*
 * Shows a progress dialog with a title, a message and a five-image animation while data is
 * transferred. Cancelling is opt-in. A cancel action set before the dialog is created makes it
 * cancelable by the back key but not by touching outside, and that action runs on cancel. The
 * animation starts in OnStart and stops in Dispose, and Close simply calls Dispose.
 */
using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using System;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.ViewHelpers;

namespace DortaRia.Droid.Dialogs
{
    public class DataTransferDialog : DialogFragmentBase, IDataTransferDialog
    {
        public new IDataTransferDialogViewModel ViewModel => (IDataTransferDialogViewModel)base.ViewModel;

        private AnimationHelper _animationHelper;

        /// <summary>
        /// Null means the user cannot cancel the dialog.
        /// </summary>
        private Action _cancelAction = null;

        public DataTransferDialog()
        {
            base.ViewModel = (MvvmCross.ViewModels.IMvxViewModel)UI.Resolve<IDataTransferDialogViewModel>();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // This is read when the dialog is created, so SetCancelAction only takes effect if it
            // is called before the dialog is shown.
            Cancelable = _cancelAction != null;

            this.EnsureBindingContextIsSet();
            var view = this.BindingInflate(Resource.Layout.DataTransferDialogLayout, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            _animationHelper = new AnimationHelper(view,
                Resource.Id.DataTransferDialog_imageview1,
                Resource.Id.DataTransferDialog_imageview2,
                Resource.Id.DataTransferDialog_imageview3,
                Resource.Id.DataTransferDialog_imageview4,
                Resource.Id.DataTransferDialog_imageview5
                );

            builder.SetView(view);

            AlertDialog dialog = builder.Create();

            // Even when cancelable, a tap outside does not cancel; only the back key does.
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }

        public override void OnStart()
        {
            base.OnStart();
            _animationHelper.StartAnimation();
        }

        /// <summary>
        /// The caller's action runs before the base cancel handling.
        /// </summary>
        public override void OnCancel(Android.Content.IDialogInterface dialog)
        {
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

        public void SetCancelAction(Action cancelAction)
        {
            _cancelAction = cancelAction;
        }

        public new void Close()
        {
            Dispose();
        }

        public override void Dispose()
        {
            // Null-conditional because Dispose can run before OnCreateDialog has built the helper,
            // e.g. when the dialog is closed before it ever appeared.
            _animationHelper?.StopAnimation();
            base.Dispose();
        }
    }
}
