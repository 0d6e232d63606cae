/*
 * Runs the location search screen for an ILocationSearchViewModel and fits its action bar title to
 * the kind of search. An OSR search gets its own title when the view model says so; otherwise the
 * title follows the order action type read from the work context's view parameters. That same
 * type, together with ShowAddNewCustomer, decides whether the options menu gets a plus action that
 * opens the new customer screen. Both the action bar Home button and the hardware back key hand
 * control to ViewModel.Cancel.
 */
using System;

using Android.App;

using Android.OS;
using Android.Text;
using Android.Views;

using Android.Widget;

using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.ActionBar;

using static Android.Widget.TextView;

using Color = Android.Graphics.Color;

using CoreResources = DortaRia.Core.Resource;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "LocationSearchView")]
    public class LocationSearchView : DortaRiaActivity<ILocationSearchViewModel>
    {
        /// <summary>
        /// Order action type read in OnCreateWhenInitialized. It is assigned only for non-OSR
        /// searches, so in an OSR search it keeps the enum's default value when OnCreateOptionsMenu
        /// checks it.
        /// </summary>
        OrderActionTyp _searchType;
        protected override void OnCreateWhenInitialized(Bundle bundle, IWorkContext wc)
        {
            base.OnCreateWhenInitialized(bundle, wc);

            SetContentView(Resource.Layout.LocationSearchLayout);

            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_locationsearch_order);

            // If reading the view parameter throws, the exception is swallowed and the order title
            // set above remains. An order type outside the three cases below also leaves that
            // title in place.
            try
            {
                if (ViewModel.IsOsrLocationSearch == false)
                {
                    _searchType = ViewParameterHelpers.GetViewParameter<OrderActionTyp>(wc, ViewParameter.OrderType);
                    switch (_searchType)
                    {
                        case OrderActionTyp.PickUp:
                            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_locationsearch_order);
                            break;
                        case OrderActionTyp.Load:
                            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_locationsearch_loading);
                            break;
                        case OrderActionTyp.AdditionalStop:
                            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_locationsearch_addorder);
                            break;
                    }
                }
                else
                {
                    SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_locationsearch_osr);
                }
            }
            catch { }

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            Window.SetSoftInputMode(SoftInput.AdjustPan);

            // Links the view abtn as anchor to the expandedsearchfields block and passes the down
            // and up arrow drawables as its icons.
            ViewHelpers.SlidingAnimation.InstallFor(
                activity: this,
                anchorViewId: Resource.Id.abtn,
                expandViewId: Resource.Id.expandedsearchfields,
                icon_down: Resource.Drawable.black_arrow_down,
                icon_up: Resource.Drawable.black_arrow_up);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Returning false shows no menu, so the plus action exists only for pickup searches
            // where the view model allows adding customers.
            if (_searchType == OrderActionTyp.PickUp && ViewModel.ShowAddNewCustomer)
            {
                MenuInflater.Inflate(Resource.Menu.listplusicon_top, menu);
                menu.FindItem(Resource.Id.action_plus).ActionView.SetOnClickListener(new TopMenuIconClickListener(null, m =>
                {
                    // The search view model is disposed before the new customer view model is
                    // shown.
                    ViewModel.Dispose();
                    UI.ShowViewModel<INewCustomerViewModel>();
                }, null));

                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            if (item.ItemId == global::Android.Resource.Id.Home)
                ViewModel.Cancel();

            // Every item is reported as handled; only Home additionally triggers ViewModel.Cancel.
            return true;
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // The back key is consumed so the default back handling does not run, and
            // ViewModel.Cancel decides what happens next.
            if (keyCode == Keycode.Back)
            {
                ViewModel.Cancel();
                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }
    }
}
