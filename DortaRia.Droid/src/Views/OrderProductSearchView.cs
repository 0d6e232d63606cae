/*
 * Hosts the product search screen for an order, with a search field and a recycler list of
 * products. The title changes depending on whether a product is being added or selected. A
 * right-swipe preset action is added to rows only when a product is added to a non-OSR order while
 * a register is used and nothing is loading. An unload button appears for non-OSR additions when
 * inventory management is enabled, and the up arrow disposes the view model before base handling.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.ViewModels;
using Dortaria.TextMessage;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Controls.IxrorioMvxRecyclerView;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Gestures;
using SupportResource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "OrderProductSearchView")]
    public class OrderProductSearchView : DortaRiaActivity<IOrderProductSearchViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(SupportResource.Layout.OrderProductSearchLayout);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            // IsAddingProduct picks the add-product title; otherwise the select-product title is
            // used.
            SupportActionBar.Title = Resources.GetString(ViewModel.IsAddingProduct ? SupportResource.String.ActionBar_orderproductsearch : SupportResource.String.ActionBar_orderproductsearch_selectproduct);

            var searchField = FindViewById<EditText>(SupportResource.Id.searchfield);
            // Hides the soft keyboard whenever the search field loses focus.
            searchField.FocusChange += (sender, args) =>
            {
                if (!args.HasFocus)
                {
                    var mgr = (InputMethodManager)GetSystemService(InputMethodService);
                    mgr.HideSoftInputFromWindow(searchField.WindowToken, HideSoftInputFlags.None);
                }
            };

            var productsRv = FindViewById<IxrorioMvxRecyclerViewHeaderFooter>(SupportResource.Id.product_list);

            // This list may stay empty; swiping is still initialized with it.
            var leftActions = new List<SwipeMenuItem>();

            // These conditions are checked once at creation, so later changes to them do not add
            // or remove the swipe action.
            if (ViewModel.RegisterIsUsed && !ViewModel.IsLoading && ViewModel.IsAddingProduct && !ViewModel.IsOsrOrder)
            {
                var ixrorioSwipeMenu = new SwipeMenuItem
                {
                    Title = TextMsgNg.SwipeMenu_Preset,
                    BackgroundColor = new Color(ContextCompat.GetColor(this, SupportResource.Color.iconfooter)),
                    SwipeDirection = SwipeDirection.Right,
                    ButtonAction = i =>
                    {
                        // Positions outside Products are ignored; with 3 products, for example, i
                        // = 3 or i = -1 does nothing.
                        if (i > -1 && i < ViewModel.Products.Count)
                        {
                            ViewModel.SetPresetForRegister(ViewModel.Products[i]);
                        }
                    }
                };
                leftActions.Add(ixrorioSwipeMenu);
            }
            
            RecyclerViewSwipingInitialization.InitSwiping(productsRv, leftActions, this);
        }
        
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            void OnItemSelected(int item)
            {
                if (item == SupportResource.Id.orderproductsearch_unloadEmpties)
                {
                    ViewModel.UnloadEmpties();
                }
                else if (item == SupportResource.Id.orderproductsearch_unloadAll)
                {
                    ViewModel.UnloadAll();
                }
            }

            // Unloading is offered only when inventory management is enabled and a product is
            // being added to a non-OSR order.
            if (!ViewModel.InventoryManagementDisabled && ViewModel.IsAddingProduct && !ViewModel.IsOsrOrder)
            {
                MenuInflater.Inflate(SupportResource.Menu.unloadicon_top, menu);
                // The popup is built from the search actions menu with no on-created callback, so
                // no item is hidden.
                menu.FindItem(SupportResource.Id.action_unload).ActionView.SetOnClickListener(new TopMenuIconClickListener
                    (
                        SupportResource.Menu.orderproductsearchactivity_actions,
                        null,
                        OnItemSelected
                    ));
            }

            // The base result is returned whether or not the unload button was added.
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Dispose();
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
