/*
 * Unlock dialog that returns a SaleUnlockType. One of the Init methods sets the view model's
 * context (tour, order, loading, order part, sale or admin settings) and flags IsInitialized.
 * ShowDialog then sets the title and returns the view model's SaleUnlockType when the base call
 * returns, or dismisses and returns None if no Init ran. Both buttons only close the dialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Common.DB.Enums;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class UnlockDialog : DialogFragmentBase<SaleUnlockType>, IUnlockDialog
    {
        /// <summary>
        /// Reports whether the view model currently allows OK.
        /// </summary>
        public bool UnlockApproved => ViewModel.IsOkClickable;

        public new IUnlockDialogViewModel? ViewModel { get => (IUnlockDialogViewModel)base.ViewModel; set => base.ViewModel = value; }

        public UnlockDialog()
        {
            ViewModel = UI.Resolve<IUnlockDialogViewModel>();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            EnsureBindingContextIsSet();
            var view = this.BindingInflate(Resource.Layout.UnlockLayout, null);


            // btnGetMoreResults is wired as cancel and btnGetMoreResults1 as OK; both just close,
            // so the outcome comes from the view model's SaleUnlockType.
            var buttonCancel = view.FindViewById<Button>(Resource.Id.btnGetMoreResults);
            buttonCancel.Click += (e, a) => DisposeDialog();

            var buttonOk = view.FindViewById<Button>(Resource.Id.btnGetMoreResults1);
            buttonOk.Click += (e, a) => DisposeDialog();

            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            return builder.Create();
        }


        public void InitTour(int tourId)
        {
            ViewModel.InitializeTour(tourId);
            // IsInitialized is set only after the view model call returns, so if that call throws
            // the dialog stays uninitialized.
            IsInitialized = true;
        }

        public void InitOrder(int tourId, int orderID)
        {
            ViewModel.InitializeOrder(tourId, orderID);
            IsInitialized = true;
        }

        public void InitLoading(int tourId, int loadingID)
        {
            ViewModel.InitializeLoading(tourId, loadingID);
            IsInitialized = true;
        }

        public void InitOrderPart(int tourId, int orderID, int orderPartID)
        {
            ViewModel.InitializeOrderPart(tourId, orderID, orderPartID);
            IsInitialized = true;
        }

        public void InitSale(DateTime evidenceDate, int evidenceNumber)
        {
            ViewModel.InitializeSale(evidenceDate,evidenceNumber);
            IsInitialized = true;
        }

        public void InitAdminSettings()
        {
            ViewModel.InitializeAdminSettings();
            IsInitialized = true;
        }

        public SaleUnlockType ShowDialog(string dialogTitle)
        {
            // Without a prior Init the dialog is dismissed and None returned, so the caller sees
            // no unlock.
            if (IsInitialized)
            {
                // The title is set before showing so the bound layout displays it.
                ViewModel.Title = dialogTitle;
                return ShowDialog(() => ViewModel.SaleUnlockType);
            }

            Dismiss();
            return SaleUnlockType.None;
        }
    }
}
