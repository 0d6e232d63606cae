/*
 * Hosts the inventory screen as an activity that shows either the product list or the compartment
 * view as its child fragment, chosen by the view model's UseCompartmentSelection. It sets the
 * title and an up arrow that appears only without UseConfirmation, and loads the first child on a
 * fresh start. An overflow menu limited to stock reconciliation and vehicle inspection is added
 * when one of those is enabled and neither tab buttons nor compartment selection are used. The up
 * arrow and back key cancel whichever child is current, disposing the view model unless
 * confirmation is in use.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Content.PM;
using MvvmCross;
using Dortaria.TextMessage;
using DortaRia.Core;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using FVDB = DortaRia.Core.FVDB;

namespace DortaRia.Droid.Views
{
    [Activity
    (
        Label = "InventoryView",
        Icon = "@drawable/AbInventoryIconsPadding"
    )]
    public class InventoryView : FragmentHostViewBase<IChildViewModel>
    {
        // casting the generic ViewModel of ViewBase base class to IInventoryViewModel
        public new IInventoryViewModel ViewModel => base.ViewModel as IInventoryViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.InventoryLayout);

            if (ViewModel.UseCompartmentSelection)
            {
                // In compartment selection mode the icon is replaced by a transparent color
                // resource.
                SupportActionBar.SetIcon(Android.Resource.Color.Transparent);
            }

            // Example: UseConfirmation false gives fromClear true, so the up arrow and home are
            // shown; with confirmation neither appears.
            bool fromClear = !ViewModel.UseConfirmation;
            SupportActionBar.SetDisplayHomeAsUpEnabled(fromClear);
            SupportActionBar.SetDisplayShowHomeEnabled(fromClear);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            
            // The title reads select compartment in compartment selection mode and inventory
            // otherwise.
            SupportActionBar.Title = Resources.GetString(
                ViewModel.UseCompartmentSelection ?
                Resource.String.ActionBar_select_compartment:
                Resource.String.ActionBar_inventory);            

            // initial load for product lists
            if (bundle == null)
            {
                // Only a fresh start picks the first child; a recreated activity with a bundle
                // does not show another one.
                if (ViewModel.UseCompartmentSelection)
                {
                    UI.ShowViewModel<InventoryCompartmentsViewModel>();
                }
                else
                {
                    UI.ShowViewModel<InventoryProductsViewModel>();
                }
            }
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The product child is tried first, then the compartment child; either way the tap
                // is reported as handled.
                if (!CancelInventoryProductViewModel())
                {
                    CancelInventoryCompartmentsViewModel();
                }

                return true;
            }

            return true;
        }


        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var workContext = UI.Resolve<IWorkContext>();

            // Both flags are read once per menu build and captured by the local functions below.
            var showStockReconciliation = workContext.DB.svz.ShowStockReconciliation.AvailableAtInventory();
            var showVehicleInspection = workContext.DB.svz.ShowVehicleInspectionSafetyCheck.HasFlag(FVDB.DBEnum.ShowVehicleInspectionType.Inventory);

            // Example: no tab buttons, no compartment selection, reconciliation on and inspection
            // off gives a menu with only the reconciliation entry; with both flags off no menu is
            // added here.
            if (!ViewModel.ShowTabButtons && !ViewModel.UseCompartmentSelection
                && (showStockReconciliation || showVehicleInspection))
            {
                // Hides every transfer, trailer and refresh entry of the shared inventory_actions
                // menu and sets the remaining two per the flags; the null checks let absent items
                // pass.
                void DispositionInitMenuStates(IMenu m)
                {
                    m.FindItem(Resource.Id.inventory_transfer_product_from)?.SetVisible(false);
                    m.FindItem(Resource.Id.inventory_compartment_transfer_product)?.SetVisible(false);
                    m.FindItem(Resource.Id.inventory_compartment_transfer_line)?.SetVisible(false);
                    m.FindItem(Resource.Id.inventory_add_trailer)?.SetVisible(false);
                    m.FindItem(Resource.Id.inventory_remove_trailer)?.SetVisible(false);
                    m.FindItem(Resource.Id.inventory_compartment_refresh)?.SetVisible(false);

                    m.FindItem(Resource.Id.inventory_stock_reconciliation)?.SetVisible(showStockReconciliation);
                    m.FindItem(Resource.Id.inventory_vehicleInspection)?.SetVisible(showVehicleInspection);
                }


                // Unlike the compartment fragment, these actions run without Task.Run; other ids
                // do nothing, and reconciliation is skipped while a transaction is pending.
                void CreateMenuActions(int item)
                {                    
                    if (item == Resource.Id.inventory_stock_reconciliation && !ViewModel.HasPendingTransaction())
                    {
                        // The Inventory mode is stored in the non-serialized view parameters
                        // before StockReconciliationViewModel is shown.
                        workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.StockReconciliationScan] = FVDB.SVZ.StockReconciliationMode.Inventory;
                        UI.ShowViewModel<StockReconciliationViewModel>();
                    } else if (item == Resource.Id.inventory_vehicleInspection)
                    {
                        UI.ShowVehicleInspectionSafetyCheck(
                            null,
                            UI.Resolve<IWorkContext>().DB.Vehicle.GetVehicleAndTrailerIds());
                    }
                }

                MenuInflater.Inflate(Resource.Menu.threewhitedots_top, menu);
                var item = OptionsMenuHelper.GetView(menu);
                item.SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.inventory_actions, DispositionInitMenuStates, CreateMenuActions));

            }

            return base.OnCreateOptionsMenu(menu);
        }
      

        #region abstract methods needed in the base class,  not used in this activity

        protected override void InitChildViewModelDefs()
        {
            // initialize handlers if not done already
            if (ChildViewModelDefs != null) return;
            
            // Maps each child view model type to a factory for its fragment, built once; the
            // second function returns null for any argument.
            ChildViewModelDefs = new Dictionary<Type, ChildViewDef>
            {
                {
                    typeof(InventoryProductsViewModel), new ChildViewDef(() => new InventoryProductsView(), o => null)
                },
                {
                    typeof(InventoryCompartmentsViewModel), new ChildViewDef(() => new InventoryCompartmentsView(), o => null)
                }
            };

            PreserveChildViewModels = true;
        }
        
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

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                // Back is intercepted only while the compartment child is current; with the
                // product child it goes to the base handler.
                if (CancelInventoryCompartmentsViewModel()) return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        private bool CancelInventoryCompartmentsViewModel()
        {
            if (ViewModel.ChildViewModel is IInventoryCompartmentsViewModel viewModel)
            {
                // The view model is disposed unless confirmation is in use, and the child is
                // cancelled only when EnforcePlannedProductsForOsr is set; true is returned in
                // every case once the child matches.
                if(!ViewModel.UseConfirmation) ViewModel.Dispose();

                if (viewModel.EnforcePlannedProductsForOsr) viewModel.Cancel();

                return true;
            }

            return false;
        }

        private bool CancelInventoryProductViewModel()
        {
            if (ViewModel.ChildViewModel is IInventoryProductsViewModel)
            {
                // Same as for compartments, but without a child cancel.
                if(!ViewModel.UseConfirmation) ViewModel.Dispose();

                return true;
            }

            return false;
        }
    }
}
