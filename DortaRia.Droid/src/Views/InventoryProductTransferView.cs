/*
 * Hosts the product transfer flow as an activity that swaps between a source and a destination
 * child fragment, each tied to its own view model. It starts with the source view and keeps the
 * action bar's up arrow in step with the view model's CancelEnabled through PropertyChanged,
 * unsubscribing on destroy. The up arrow and the back key both try to cancel the source child
 * first and then the destination child. A cancel is refused with an error message once a register
 * is used and an adjustment above zero is selected, and the view model is disposed only when no
 * confirmation is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross;
using MvvmCross.ViewModels;
using Dortaria.TextMessage;
using DortaRia.Core;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;

using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;

namespace DortaRia.Droid.Views
{
    [Activity
    (
        Label = "   " + "Transfer Product",
        Icon = "@drawable/AbInventoryIconsPadding"
    )]
    public class InventoryProductTransferView : FragmentHostViewBase<IChildViewModel>
    {

        // casting the generic ViewModel of ViewBase base class to IInventoryProductTransferViewModel
        public new IInventoryProductTransferViewModel ViewModel => base.ViewModel as IInventoryProductTransferViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.InventoryProductTransferLayout);

            //Set up the appbar
            SupportActionBar.SetDisplayHomeAsUpEnabled(ViewModel.CancelEnabled);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_transfer_product);

            //trailerinfobutton hide it for now
            SlidingAnimation.InstallFor(this, Resource.Id.abtn, Resource.Id.testlayout);
            ViewModel.ShowSlidingView = false;

            // Initial load for product list
            if (bundle == null)
            {
                // Runs only on a fresh start; when the activity is recreated with a bundle, no new
                // source view model is shown.
                UI.ShowViewModel<SourceProductTransferViewModel>();
            }
            
            // Removed again in OnDestroy so the view model stops calling into this activity after
            // it is gone.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Tries the source child first; only if it is not current is the destination
                // tried. If neither is current, the tap still returns true.
                if (!CancelSourceProductViewModel())
                {
                    CancelDestinationProductViewModel();
                }
                return true;
            }
            return true;
        }

        protected override void InitChildViewModelDefs()
        {
            // initialize handlers if not done already
            if (ChildViewModelDefs != null) return;
            
            ChildViewModelDefs = new Dictionary<Type, ChildViewDef>
            {
                {
                    typeof(SourceProductTransferViewModel), new ChildViewDef(() => new SourceProductTransferView(), o => null)
                },
                {
                    typeof(DestinationProductTransferViewModel), new ChildViewDef(() => new DestinationProductTransferView(), o => null)
                }
            };
            
            PreserveChildViewModels = true;
        }


        /// <summary>
        /// Returns true whenever the destination child is current, even when the cancel was refused
        /// or left to confirmation, so the caller treats the event as handled.
        /// </summary>
        private bool CancelDestinationProductViewModel()
        {
            // closes the destination view model if it open
            if (ViewModel.ChildViewModel is IDestinationProductTransferViewModel)
            {
                if (IsRegisterDataReceived()) return true;
                // With UseConfirmation set, nothing is disposed here.
                if(!ViewModel.UseConfirmation) ViewModel.Dispose();
                return true;
            }

            return false;
        }
        
        private bool CancelSourceProductViewModel()
        {
            if (ViewModel.ChildViewModel is ISourceProductTransferViewModel vm)
            {
                // An ongoing register receive is cancelled before the checks below, even if the
                // cancel is then refused.
                if (vm.RegisterUi.IsReceivingData)
                {
                    vm.RegisterUi.ReceiveViewModel.Cancel();
                }
                
                if (IsRegisterDataReceived()) return true;
                if(!ViewModel.UseConfirmation) ViewModel.Dispose();
                return true;
            }

            return false;
        }
        
        private bool IsRegisterDataReceived()
        {
            // Example: RegisterIsUsed true and SelectedAdjustment 3 shows the message and blocks
            // the cancel; SelectedAdjustment 0 lets it go on. The message box is started on a
            // background task and not awaited.
            if (ViewModel.RegisterIsUsed && ViewModel.SelectedAdjustment > 0)
            {
                Task.Run(()=>FVMsgBox.ShowMsg(TextMsgNg.EquipmentDetail_Cancel_NotAllowedAfterRegisterAmountReceived, TextMsgNg.Message_Error));
                
                return true;
            }

            return false;
        }
        

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                // When cancel is disabled, back is consumed and nothing happens; otherwise a
                // current source or destination child handles it, and any other case reaches the
                // base handler.
                if (!ViewModel.CancelEnabled) return true;
                if (CancelSourceProductViewModel()) return true;
                if (CancelDestinationProductViewModel()) return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        #region abstrct methods needed in the base class,  not used in this activity

        protected override bool CheckIfCanShow(MvvmCross.ViewModels.MvxViewModelRequest request)
        {
            // Every request may be shown.
            return true;
        }

        protected override void UpdateActionBar(string title)
        {
        }

        protected override void CloseDrawer()
        {
        }

        #endregion


        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of CancelEnabled updates the up arrow.
            if (e.PropertyName.Equals("CancelEnabled"))
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(ViewModel.CancelEnabled);
            }
        }

        protected override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            base.OnDestroy();
        }
    }
}
