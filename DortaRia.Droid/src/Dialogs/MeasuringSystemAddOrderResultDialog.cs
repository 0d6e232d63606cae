/*
 * Shows a non-cancelable dialog listing register orders with their status, bound to the view model
 * returned by UI.Resolve. Init must supply the orders before the dialog is shown. The single OK
 * button calls Close, which disposes the fragment.
 */
using System.Collections.Generic;
using DortaRia.Core;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using DortaRia.Core.Messsystem;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class MeasuringSystemAddOrderResultDialog : DialogFragmentBase, IMeasuringSystemAddOrderResultDialog
    {
        public new IMeasuringSystemAddOrderResultDialogViewModel ViewModel
        {
            get { return (IMeasuringSystemAddOrderResultDialogViewModel)base.ViewModel; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MeasuringSystemAddOrderResultDialog()
            : base()
        {
            // The view model is assigned through base.ViewModel here because the ViewModel
            // property only has a getter.
            base.ViewModel = (IMvxViewModel)UI.Resolve<IMeasuringSystemAddOrderResultDialogViewModel>();
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            View dialogView = this.BindingInflate(Resource.Layout.MeasuringSystemAddOrderResultDialogLayout, null);

            Button btnOk = dialogView.FindViewById<Button>(Resource.Id.btnOk);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(dialogView);

            btnOk.Click += (sender, args) =>
            {
                Close();
            };

            return builder.Create();
        }

        public void Init(IEnumerable<RegisterOrderWithStatus> registerOrders)
        {
            ViewModel.RegisterOrders = registerOrders;
        }

        /// <summary>
        /// Also callable from outside to close the dialog without the OK button.
        /// </summary>
        public void Close()
        {
            Dispose();
        }
    }
}
