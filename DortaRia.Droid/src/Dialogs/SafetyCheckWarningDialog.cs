/*
 * Shows a warning that cannot be cancelled and lists failed safety check values. It closes either
 * through its back button or when the view model calls CloseAction. InitDialog passes the failed
 * items, the termination option and an optional action straight to the view model, which decides
 * what they do.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.SafetyCheck;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Base;
using DortaRia.Droid.Controls.Dialogs;
using DortaRia.Droid.Utils.NfcScanning;

namespace DortaRia.Droid.Dialogs
{
    public class SafetyCheckWarningDialog : DialogFragmentBase, ISafetyCheckWarningDialog
    {
        public new ISafetyCheckWarningDialogViewModel ViewModel
        {
            get => (ISafetyCheckWarningDialogViewModel) base.ViewModel;
            set => base.ViewModel = value;
        }

        public SafetyCheckWarningDialog()
        {
            ViewModel = UI.Resolve<ISafetyCheckWarningDialogViewModel>();
            // Lets the view model close the dialog itself, in addition to the button in the
            // layout.
            ViewModel.CloseAction = DisposeDialog;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            var view = this.BindingInflate(Resource.Layout.SafetyCheckWarningDialogLayout, null);

            // The button found by the btnBack id closes the dialog without telling the view model
            // anything.
            var btnOk = view.FindViewById<Button>(Resource.Id.btnBack);

            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);
            var alertDialog = builder.Create();

            btnOk.Click += (a, b) => { DisposeDialog(); };
            return alertDialog;
        }

        /// <summary>
        /// By default the option is None and no terminate action is given.
        /// </summary>
        public void InitDialog(IEnumerable<SafetyCheckValue> failedItems,
            TerminateSafetyCheckOptions option = TerminateSafetyCheckOptions.None, Action terminateAction = null)
        {
            ViewModel.Init(failedItems, option, terminateAction);
        }
    }
}
