/*
 * Shows the vehicle's compartments in a CompartmentInfoView inside the inventory screen and adds
 * an overflow menu of compartment actions: transfers of a product item, a product or a line,
 * refresh, adding or removing a trailer, stock reconciliation and vehicle inspection. Menu entries
 * are hidden according to work-context settings, and the chosen action runs on a background task.
 * On each resume the compartment view is filled from the view model, either restoring the selected
 * compartment or building a fresh holder view. In compartment selection mode no menu is added.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Controls.CompartmentView;
using MvvmCross.Commands;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Core.ViewModels;
using FVDB = DortaRia.Core.FVDB;
using DispoInfo = DortaRia.Core.DispoInfo;

namespace DortaRia.Droid.Views
{
    public class InventoryCompartmentsView : DortaRiaFragment<IInventoryCompartmentsViewModel>
    {
        /// <summary>
        /// Assigned in OnCreateView and read in OnResume; null until the view has been created.
        /// </summary>
        private CompartmentInfoView _civ;
        
        public InventoryCompartmentsView()
        {
            // The fragment instance survives configuration changes, while its view is still
            // rebuilt through OnCreateView, which reassigns _civ.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            SaveViewStateEnabled = false;
            // Needed so Android calls OnCreateOptionsMenu for this fragment.
            HasOptionsMenu = true;

            var view = this.BindingInflate(Resource.Layout.InventoryCompartmentsLayout, null);

            _civ = view.FindViewById<CompartmentInfoView>(Resource.Id.compartmentinfotestid);
                
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {

            // In compartment selection mode the fragment adds nothing to the menu.
            if (ViewModel.UseCompartmentSelection)
            {
                return;
            }
            
            // Every choice runs inside Task.Run, so the view model calls below happen off the UI
            // thread and are not awaited; ids not listed fall through and do nothing.
            void CreateMenuActions(int item)
            {         
                Task.Run(() =>
                {
                    if (item == Resource.Id.inventory_compartment_transfer_product)
                    {
                        ViewModel.DoCompartmentTransfer(DispoInfo.TransferType.ProductItem);
                    }
                    else if (item == Resource.Id.inventory_transfer_product_from)
                    {
                        ViewModel.DoCompartmentTransfer(DispoInfo.TransferType.Product);
                    }
                    else if (item == Resource.Id.inventory_compartment_transfer_line)
                    {
                        ViewModel.DoCompartmentTransfer(DispoInfo.TransferType.Line);
                    }
                    else if (item == Resource.Id.inventory_compartment_refresh)
                    {
                        ViewModel.RefreshCompartmentData();
                    }
                    else if (item == Resource.Id.inventory_add_trailer)
                    {
                        ViewModel.AddTrailer();
                    }
                    else if (item == Resource.Id.inventory_remove_trailer)
                    {
                        ViewModel.RemoveTrailer();
                    }
                    else if (item == Resource.Id.inventory_stock_reconciliation)
                    {
                        // Stock reconciliation starts only without a pending transaction; the
                        // Inventory mode is written to the work context's non-serialized view
                        // parameters before StockReconciliationCompartmentViewModel is shown.
                        if (!ViewModel.HasPendingTransaction())
                        {
                            DortaRia.Core.UI.Resolve<IWorkContext>().ViewParametersNotSerialized[ViewParameterNotSerialized.StockReconciliationScan] =
                                FVDB.SVZ.StockReconciliationMode.Inventory;
                            DortaRia.Core.UI.ShowViewModel<StockReconciliationCompartmentViewModel>();
                        }
                    }
                    else if (item == Resource.Id.inventory_vehicleInspection)
                    {
                        // Passes null as the first argument and the ids of the vehicle and its
                        // trailers read from the work-context database.
                        UI.ShowVehicleInspectionSafetyCheck(
                            null,
                            UI.Resolve<IWorkContext>().DB.Vehicle.GetVehicleAndTrailerIds());
                    }
                });
            }

            // Receives the popup menu and hides entries the current settings do not allow.
            void InitMenuStates(IMenu m)
            {
                var wc = DortaRia.Core.UI.Resolve<IWorkContext>();
               
                // Refresh is hidden when compartments are unused or no register supports
                // compartment data, or when TempVerkauf or TM.Beladung is in use; a null Beladung
                // counts as not in use. This lookup has no null check, so the refresh item has to
                // exist in inventory_actions.
                if (!wc.DB.svz.CompartmentsAreUsedAndAnyRegisterSupportsCompartmentData
                    || wc.TempVerkauf.IsInUse() || (wc.TM.Beladung?.IsInUse ?? false))
                {
                    m.FindItem(Resource.Id.inventory_compartment_refresh).SetVisible(false);
                }

                if (!wc.DB.svz.ShowStockReconciliation.AvailableAtInventory())
                {
                    m.FindItem(Resource.Id.inventory_stock_reconciliation)?.SetVisible(false);
                }

                if (!wc.DB.svz.ShowVehicleInspectionSafetyCheck.HasFlag(FVDB.DBEnum.ShowVehicleInspectionType.Inventory))
                {
                    m.FindItem(Resource.Id.inventory_vehicleInspection)?.SetVisible(false);
                }
            }

            // The visible menu holds only the three-dots icon; its listener receives the
            // inventory_actions menu resource, InitMenuStates and CreateMenuActions.
            inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            var item = OptionsMenuHelper.GetView(menu);
            item.SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.inventory_actions, InitMenuStates, CreateMenuActions));

        }

        public override void OnResume()
        {
            base.OnResume();
                
            try
            {
                // If OnCreateView has not found the compartment view, nothing is refreshed.
                if (_civ != null)
                {
                    // With a selected compartment, the view gets the latest CompartmentInfo first,
                    // then the selection, and only then locates that compartment and redraws the
                    // foreground.
                    if (ViewModel.SelectedCompartment != null)
                    {
                        _civ.UpdateCompartmentData(ViewModel.CompartmentInfo);
                        _civ.SelectedCompartment = ViewModel.SelectedCompartment;
                        _civ.FindSelectedCompartment();
                        _civ.RefreshCompartmentsForeground();
                    }
                    else
                    {
                        // Without a selection the holder view is built anew; the foreground is
                        // redrawn only when a product is selectable.
                        _civ.CreateCompartmentHolderView();
                        if (ViewModel.SelectableProduct != null)
                        {
                            _civ.RefreshCompartmentsForeground();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during the refresh is written to the console and the fragment
                // stays resumed.
                Console.WriteLine(e);
            }
        }
    }
}
