/*
 * Shows a non-cancelable dialog bound to the view model returned by UI.Resolve and returns that
 * view model's Result as a bool. The dialog wires no buttons of its own; it closes when the view
 * model raises DismissDialog, which OnCreateDialog connects to DisposeDialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class EditableFieldSliderDialog : DialogFragmentBase<bool>, IEditableFieldSliderDialog
    {
        public new IEditableFieldSliderDialogViewModel ViewModel
        {
            get { return (IEditableFieldSliderDialogViewModel)base.ViewModel; }
            set { base.ViewModel = (IMvxViewModel)value; }
        }

        public EditableFieldSliderDialog()
        {
            ViewModel = UI.Resolve<IEditableFieldSliderDialogViewModel>();
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();
            var builder = new AlertDialog.Builder(Activity);
            View dialogView = this.BindingInflate(Resource.Layout.EditableFieldSliderDialog, null);
            builder.SetView(dialogView);

            AlertDialog dialog = builder.Create();

            ViewModel.DismissDialog += DisposeDialog;

            return dialog;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs after base.OnStart so the dialog window exists before the width adjustment with
            // 550 is applied.
            EditWidthForSamsungTab365(550);
        }

        public Boolean ShowDialog()
        {
            return ShowDialog(() => ViewModel.Result);
        }
    }
}
