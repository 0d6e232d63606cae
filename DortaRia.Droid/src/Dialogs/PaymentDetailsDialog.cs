/*
 * Shows an editable list of payment detail items and returns the view model's Result list once the
 * dialog is closed. The view model receives DisposeDialog as CloseDialog. The OK and Cancel
 * buttons only forward to Done and Cancel, so the view model decides whether and when the dialog
 * closes.
 */
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Views;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class PaymentDetailsDialog : DialogFragmentBase<List<PaymentDetailsItem>>, IPaymentDetailsDialog
    {
        /// <summary>
        /// This property is read-only here, and the constructor assigns the underlying base view
        /// model directly.
        /// </summary>
        public new IPaymentDetailsDialogViewModel ViewModel
        {
            get => (IPaymentDetailsDialogViewModel)base.ViewModel;
        }

        public PaymentDetailsDialog()
        {
            base.ViewModel = (IMvxViewModel)UI.Resolve<IPaymentDetailsDialogViewModel>();
            ViewModel.CloseDialog = DisposeDialog;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            View view = this.BindingInflate(Resource.Layout.EditableFieldListDialog, null);
            builder.SetView(view);

            // Both buttons must exist in the EditableFieldListDialog layout, because no null check
            // is made.
            Button btnOk = view.FindViewById<Button>(Resource.Id.btnOk);
            Button btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);

            AlertDialog dialog = builder.Create();
            btnOk.Click += Btn_OkClicked;
            // This is read while the dialog is built. When the view model is not cancelable, the
            // Cancel button is disabled and removed from the layout.
            if (ViewModel.Cancelable)
            {
                btnCancel.Click += Btn_CancelClicked;
            }
            else
            {
                btnCancel.Enabled = false;
                btnCancel.Visibility = ViewStates.Gone;
            }

            return dialog;
        }

        public List<PaymentDetailsItem> ShowDialog()
        {
            return ShowDialog(() => ViewModel.Result);
        }

        void Btn_OkClicked(object sender, EventArgs args)
        {
            ViewModel.Done();
        }

        void Btn_CancelClicked(object sender, EventArgs args)
        {
            ViewModel.Cancel();
        }
    }
}
