/*
 * Hosts the order product detail as a fragment container that maps the product and compartments
 * view models to their tab fragments. On a fresh start it shows the product tab's view model; when
 * recreated from a saved bundle it does not show it again. The up arrow and the back key both call
 * Cancel on the detail view model, and the base class's action bar title and drawer hooks do
 * nothing here.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MvvmCross.ViewModels;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using SupportResource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// Orientation and screen size changes are handled by the running activity instead of
    /// recreating it.
    /// </summary>
    [Activity(
        Label = "OrderProductDetailView",
        Icon = "@drawable/AbInventoryIconsPadding",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation
    )]
    public class OrderProductDetailView : FragmentHostViewBase<IChildViewModel>
    {
        /// <summary>
        /// The as-cast yields null rather than throwing when the base view model is not an
        /// IOrderProductDetailViewModel.
        /// </summary>
        public new IOrderProductDetailViewModel ViewModel
        {
            get { return base.ViewModel as IOrderProductDetailViewModel; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(SupportResource.Layout.OrderProductDetailLayout);
            SlidingAnimation.InstallFor(this, SupportResource.Id.abtn, SupportResource.Id.testlayout);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.Title = Resources.GetString(SupportResource.String.ActionBar_orderproductdetail);

            // The bundle is null only on first creation, so the product tab is requested just
            // once.
            if (bundle == null)
            {
                UI.ShowViewModel<OrderProductDetailProductViewModel>();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The base result is discarded and true is always returned.
            base.OnOptionsItemSelected(item);
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
            }

            return true;
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode.Back:
                    ViewModel.Cancel();
                    return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        protected override void InitChildViewModelDefs()
        {
            // The definitions are built once; later calls keep the existing map and do not set
            // PreserveChildViewModels again.
            if (ChildViewModelDefs != null) return;
            // Each entry pairs a factory for a new fragment with a second delegate that returns
            // null for any input.
            ChildViewModelDefs = new Dictionary<Type, ChildViewDef>
            {
                {
                    typeof (OrderProductDetailProductViewModel),
                    new ChildViewDef(() =>
                    {
                        return new OrderProductDetailProductView();
                    }, m => null)
                },
                {
                    typeof (OrderProductDetailCompartmentsViewModel),
                    new ChildViewDef(() =>
                    {
                        return new OrderProductDetailCompartmentsView();
                    }, m => null)
                    
                }
            };
            PreserveChildViewModels = true;
        }

        protected override bool CheckIfCanShow(MvxViewModelRequest request)
        {
            // Every view model request is accepted for display.
            return true;
        }
        protected override void UpdateActionBar(string title) { }
        protected override void CloseDrawer() { }

        protected override void OnResume()
        {
            Log.Trace("OrderProductDetailView resumed");
            base.OnResume();
        }
    }
}
