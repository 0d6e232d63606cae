/*
 * Builds the tab for choosing the destination compartment of a product transfer. Before the layout
 * is inflated, it sets the Selectable flag on each compartment of the destination truck and its
 * trailers, based on the chosen source compartment. It then clears a chosen destination that is no
 * longer selectable. After that it passes the adjustments and the chosen destination to the
 * compartment info view. A normal transfer allows only compatible products or empty compartments.
 * A line flush allows any compartment except the source itself.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core.Compartments;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.Controls.CompartmentView;

namespace DortaRia.Droid.Views
{
    public class DestinationProductTransferView : DortaRiaTabFragment<IDestinationProductTransferViewModel>
    {
        public DestinationProductTransferView()
        {
            // RetainInstance keeps the fragment across configuration changes. With saved view
            // state off, the tab is rebuilt from the view model rather than from restored widget
            // state.
            RetainInstance = true;
            SaveViewStateEnabled = false;
        }

        protected override View CreateTabView()
        {
            if (ViewModel is DestinationProductTransferViewModel vm)
            {
                // Without a source compartment, the flags are left as they are.
                if (vm.ProductTransferVM.CompartmentTransferSource != null)
                {
                    if (vm.ProductTransferVM.CompartmentHolderDestinationTruck != null)
                    {
                        if (vm.ProductTransferVM.IsLineProductTransfer)
                        {
                            // The truck is handled like each trailer below. The transfer type
                            // picks which rule sets the flags.
                            ProcessCompartmentSelectableForLineFlush(vm.ProductTransferVM.CompartmentHolderDestinationTruck.CompartmentList,
                                vm.ProductTransferVM.CompartmentTransferSource);
                        }
                        else
                        {
                            ProcessCompartmentSelectable(vm.ProductTransferVM.CompartmentHolderDestinationTruck.CompartmentList,
                                vm.ProductTransferVM.CompartmentTransferSource);
                        }
                    }

                    if (vm.ProductTransferVM.CompartmentHolderDestinationTrailers != null)
                    {
                        foreach (var compartmentHolder in vm.ProductTransferVM.CompartmentHolderDestinationTrailers)
                        {
                            if (vm.ProductTransferVM.IsLineProductTransfer)
                            {
                                ProcessCompartmentSelectableForLineFlush(compartmentHolder.CompartmentList,
                                    vm.ProductTransferVM.CompartmentTransferSource);
                            }
                            else
                            {
                                ProcessCompartmentSelectable(compartmentHolder.CompartmentList,
                                    vm.ProductTransferVM.CompartmentTransferSource);
                            }
                        }
                    }
                }

                // A destination picked earlier can become invalid after the flags are recomputed.
                // It is cleared so the view never shows a selection that is not allowed.
                if (vm.ProductTransferVM.CompartmentTransferDestination?.Selectable == false)
                {
                    vm.ProductTransferVM.CompartmentTransferDestination = null;
                }
            }

            // Inflation happens after the flags are set, so the bound compartment views see the
            // updated Selectable values.
            var view = this.BindingInflate(Resource.Layout.DestinationProductTransferLayout, null);
            HasOptionsMenu = true;

            var compartmentInfo = view.FindViewById<CompartmentInfoView>(Resource.Id.compartmentinfotestid);
            if (compartmentInfo != null)
            {
                if (ViewModel is DestinationProductTransferViewModel destVM)
                {
                    compartmentInfo.CompartmentAdjustments = destVM.ProductTransferVM.CompartmentAdjustments;
                    compartmentInfo.SelectedCompartment = destVM.ProductTransferVM.CompartmentTransferDestination;

                    // With a destination chosen, the info view locates it. Otherwise it builds a
                    // fresh compartment holder view.
                    if (destVM.ProductTransferVM.CompartmentTransferDestination != null)
                    {
                        compartmentInfo.FindSelectedCompartment();
                    }
                    else
                    {
                        compartmentInfo.CreateCompartmentHolderView();
                    }
                }
            }

            return view;
        }

        /// <summary>
        /// The three lookups below run once for each call, so once for the truck and once for each
        /// trailer, rather than once for each compartment.
        /// </summary>
        private void ProcessCompartmentSelectable(IEnumerable<Compartment> compartments, Compartment selectedSourceCompartment)
        {
            var originalItemId = new ArtikelDB().GetSubstituteId(selectedSourceCompartment.ProductId);
            var transformations = OrderProductTransformationDb.LoadTransformationsOfLoadProduct(selectedSourceCompartment.ProductId);
            var blendPartIds = ProductBlendDb.LoadPossibleBlendPartProductIds(new List<int> { selectedSourceCompartment.ProductId });

            foreach (var destinationCompartment in compartments)
            {
                // The source compartment itself is identified by vehicle and compartment ID
                // together. It is never a valid destination.
                if (destinationCompartment.VehicleId == selectedSourceCompartment.VehicleId && destinationCompartment.Id == selectedSourceCompartment.Id)
                {
                    destinationCompartment.Selectable = false;
                    continue;
                }

                // A compartment is allowed when any one condition holds. These are: the same
                // product as the source, the source's substitute ID, a transformation of the
                // source product, or a possible blend part. An empty compartment (quantity 0 or
                // below) is also allowed. For example, a compartment holding a different,
                // unrelated product with quantity 500 is not selectable.
                destinationCompartment.Selectable = destinationCompartment.ProductId == selectedSourceCompartment.ProductId ||
                                                    destinationCompartment.ProductId == originalItemId ||
                                                    transformations.Contains(destinationCompartment.ProductId) ||
                                                    destinationCompartment.CompartmentQuantity <= 0 ||
                                                    blendPartIds.Contains(destinationCompartment.ProductId);
            }
        }

        private void ProcessCompartmentSelectableForLineFlush(IEnumerable<Compartment> compartments,
            Compartment selectedSourceCompartment)
        {
            // Line flush has no product rule. Every compartment is selectable except the one
            // matching the source's vehicle and compartment ID.
            foreach (var destinationCompartment in compartments)
            {
                if (destinationCompartment.VehicleId == selectedSourceCompartment.VehicleId &&
                    destinationCompartment.Id == selectedSourceCompartment.Id)
                {
                    destinationCompartment.Selectable = false;
                }
                else
                {
                    destinationCompartment.Selectable = true;
                }
            }
        }
    }
}
