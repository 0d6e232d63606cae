/*
 * Fragment showing the inventory product list from a bound layout with a sliding header panel; it
 * adds no menu entries of its own, leaving them to InventoryView.
 */
using System;
using Android.OS;
using Android.Views;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using Log = DortaRia.Common.MobileLogging.Log;


namespace DortaRia.Droid.Views
{
    public class InventoryProductsView : DortaRiaFragment<IInventoryProductsViewModel>
    {
        public InventoryProductsView()
        {
            // The instance survives configuration changes; the view itself is rebuilt in
            // OnCreateView.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            
            base.OnCreateView(inflater, container, savedInstanceState);
            SaveViewStateEnabled = false;

            View view = null;
            try
            {
                
                view = this.BindingInflate(Resource.Layout.InventoryProductsLayout, null);
                // The sliding panel toggled by abtn over inventoryHeaderInfo starts open or closed
                // according to ShowSlidingView.
                SlidingAnimation.InstallFor(view, Resource.Id.abtn, Resource.Id.inventoryHeaderInfo,null,null,ViewModel.ShowSlidingView);
                
            }
            catch (Exception e)
            {
                // Errors from inflating or installing the panel go to the console; if inflation
                // itself failed, null is returned and the fragment has no view.
                Console.WriteLine(e);   
            }
            
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
         
            // dont show the menu here, handled in InventoryView
            base.OnCreateOptionsMenu(menu, inflater);
        }

    }
}
