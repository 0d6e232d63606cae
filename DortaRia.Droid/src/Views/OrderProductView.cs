/*
 * Shows an order's product list as an Android fragment bound to an IOrderProductViewModel, with
 * swipe actions on rows, an overflow menu and loading animations for register transfers.
 * OnCreateView inflates the bound layout and builds the swipe actions from view model flags. It
 * also sets up a one-shot scroll to the first product after layout, a scroll listener that hides
 * the keyboard, and a handler on RegisterUi property changes. The menu has two modes: the normal
 * order menu, or a short register menu while RegisterUi is transferring or receiving data. The
 * property handler starts and stops the animations and invalidates the menu so it is rebuilt in
 * the matching mode. Subscriptions are paired over the lifecycle: the scroll listener is added in
 * OnResume and removed in OnStop, and PropertyChanged is attached in OnCreateView and detached in
 * OnDestroyView.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using System;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DortaRia.Droid.Controls.IxrorioMvxRecyclerView;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Gestures;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.Tour;
using DortaRia.Core.UserControls;
using DortaRia.Core.ViewContracts;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.AssessmentService;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Droid.Common;
using Dortaria.TextMessage;
using AView = Android.Views.View;
using FVDB = DortaRia.Core.FVDB;

namespace DortaRia.Droid.Views
{
    public class OrderProductView : DortaRiaFragment<IOrderProductViewModel>
    {
        /// <summary>
        /// Set inside configureMenu; performAction then uses the open and close search items to
        /// swap which one is visible.
        /// </summary>
        IMenuItem openSearchAreaMenuItem, closeSearchAreaMenuItem, preDataEntryMenuItem, postDataEntryMenuItem;
        ScrollView scrollview;
        /// <summary>
        /// Starts true and is reset to true in OnResume, so only the first layout change after
        /// creation or resume starts ScrollLinearLayout.
        /// </summary>
        bool isLayoutChanged = true;
        MvxRecyclerView recyclerView;

        /// <summary>
        /// Kept in a field so that OnStop removes the same listener instance that OnResume added.
        /// </summary>
        IxrorioMvxRecyclerViewOnScrollListener _onScrollListener;
        /// <summary>
        /// Each helper drives five loading image views: this one for sending to the register, the
        /// next one for receiving from it.
        /// </summary>
        AnimationHelper _animationHelperTransfer;
        AnimationHelper _animationHelperReceive;

        public OrderProductView()
        {
            // Keeps this fragment instance, and with it these fields, when the hosting activity is
            // recreated.
            RetainInstance = true;
        }

        public override AView OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // MvvmCross binding inflation, so layout bindings resolve against ViewModel; no parent
            // root is passed.
            var view = this.BindingInflate(Resource.Layout.OrderProductLayout, null);

            _animationHelperTransfer = new AnimationHelper(view, new int[] { Resource.Id.loadinglayout_imageview1,
                Resource.Id.loadinglayout_imageview2, Resource.Id.loadinglayout_imageview3,
                Resource.Id.loadinglayout_imageview4, Resource.Id.loadinglayout_imageview5 });

            _animationHelperReceive = new AnimationHelper(view, new int[] { Resource.Id.loadinglayout_imageview1msr,
                Resource.Id.loadinglayout_imageview2msr, Resource.Id.loadinglayout_imageview3msr,
                Resource.Id.loadinglayout_imageview4msr, Resource.Id.loadinglayout_imageview5msr });

            HasOptionsMenu = true;

            SlidingAnimation.InstallFor(view);

            scrollview = view.FindViewById<ScrollView>(Resource.Id.scrollview);
            recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.orderproductmvxlinlay);

            IWorkContext wc = UI.Resolve<IWorkContext>();

            var swipeMenuItems = new List<SwipeMenuItem>();

            var quickeditenabled = ViewModel.IsQuickEditEnabled;
            // Delete is offered only when quick edit is off.
            if (!quickeditenabled)
            {
                SwipeMenuItem menuItem2 = new SwipeMenuItem()
                {
                    Title = TextMsgNg.SwipeMenu_Delete,
                    BackgroundColor = new global::Android.Graphics.Color(global::AndroidX.Core.Content.ContextCompat.GetColor(this.Context, Resource.Color.checkred)),
                    SwipeDirection = SwipeDirection.Left
                };
                // The swipe reports a row position; rows outside 0..Products.Count-1 are ignored.
                // With 3 products, i = 3 or i = -1 does nothing.
                menuItem2.ButtonAction += (i) =>
                {
                    if (i > -1)
                    {
                        if (i < ViewModel.Products.Count)
                        {
                            var selectedItem = ViewModel.Products[i];
                            ViewModel.DeleteProduct(selectedItem);
                        }
                    }
                };
                swipeMenuItems.Add(menuItem2);
            }

            // Order adjustment needs stock allocation on a loading position; the preset action
            // below needs a non-loading one, so at most one right-swipe action is ever added.
            if (ViewModel.UseStockAllocation && ViewModel.TourPosition.IsLoading)
            {
                SwipeMenuItem menuItem3 = new SwipeMenuItem
                {
                    Title = TextMsgNg.SwipeMenu_OrderAdjustment,
                    BackgroundColor = new global::Android.Graphics.Color(global::AndroidX.Core.Content.ContextCompat.GetColor(this.Context, Resource.Color.iconfooter)),
                    SwipeDirection = SwipeDirection.Right,
                    ButtonAction = (i) =>
                    {
                        if (i > -1)
                        {
                            if (i < ViewModel.Products.Count)
                            {
                                var selectedItem = ViewModel.Products[i];
                                ViewModel.ShowOrderAdjustmentAtLoading(selectedItem);
                            }
                        }
                    }
                };
                swipeMenuItems.Add(menuItem3);
            }

            // `?.IsLoading == false` is false when TourPosition is null, so presets are offered
            // only for a known, non-loading position.
            if (ViewModel.RegisterIsUsed && ViewModel.TourPosition?.IsLoading == false)
            {
                SwipeMenuItem menuItem1 = new SwipeMenuItem
                {
                    Title = TextMsgNg.SwipeMenu_Preset,
                    BackgroundColor = new global::Android.Graphics.Color(global::AndroidX.Core.Content.ContextCompat.GetColor(this.Context, Resource.Color.iconfooter)),
                    SwipeDirection = SwipeDirection.Right,
                    ButtonAction = (i) =>
                    {
                        if (i > -1)
                        {
                            if (i < ViewModel.Products.Count)
                            {
                                var selectedItem = ViewModel.Products[i];
                                ViewModel.SetPresetForRegister(selectedItem);
                            }
                        }
                    }
                };
                swipeMenuItems.Add(menuItem1);
            }

            // Receives the list as built, which may be empty when none of the conditions above
            // hold.
            RecyclerViewSwipingInitialization.InitSwiping(recyclerView, swipeMenuItems, this.Activity);

            // LayoutChange fires on every relayout; the flag lets only the first one schedule a
            // scroll. ScrollLinearLayout runs on a pool thread and posts its scroll calls back
            // through UI.RunOnUiThread.
            recyclerView.LayoutChange += (obj, sender) =>
            {
                if (isLayoutChanged)
                {
                    isLayoutChanged = false;
                    System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(this.ScrollLinearLayout);
                    task.Start();
                }
            };

            _onScrollListener = new IxrorioMvxRecyclerViewOnScrollListener(ClearCurrentFocusAndHideKeyboardWhenListIsScrolled);

            if (ViewModel.AllowRemovingRegisterProducts)
            {
                // The measuring system receive list is set up only when register products may be
                // removed.
                view.InstallForMeasuringSystemReceiveList(ViewModel.RegisterUi);
            }

            // Detached in OnDestroyView; without that, the view model would keep calling into a
            // destroyed view.
            ViewModel.RegisterUi.PropertyChanged += ViewModel_PropertyChanged;

            // Lets the view model request a scroll. The call runs on the UI thread and puts the
            // row at the top (offset 0). Nothing happens if the layout manager is not a
            // LinearLayoutManager.
            ViewModel.ScrollToProductPosition = position => { UI.RunOnUiThread(() => { (recyclerView.GetLayoutManager() as LinearLayoutManager)?.ScrollToPositionWithOffset(position, 0); }); };

            return view;
        }

        private void ClearCurrentFocusAndHideKeyboardWhenListIsScrolled()
        {
            AView currentFocus = this.Activity?.CurrentFocus;
            // Only an EditText with focus triggers this. Hiding the keyboard and clearing focus
            // stops the soft keyboard from covering the list while it scrolls.
            if (currentFocus is EditText)
            {
                Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)currentFocus.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
                imm.HideSoftInputFromWindow(currentFocus.WindowToken, 0);
                currentFocus.ClearFocus();
            }
        }

        private void ScrollLinearLayout()
        {
            // Scrolls the outer ScrollView so the child at index FirstProductPosition sits 40 px
            // below its top. Example: child at y = 900 and ScrollView at y = 200 gives a scroll of
            // 900 - 200 - 40 = 660 px. Any exception is logged and the scroll is skipped.
            try
            {
                var count = recyclerView.GetAdapter().ItemCount;
                // No scroll for an empty adapter or a first product position below 1. The flag has
                // already been cleared, so no retry happens until the next resume.
                if (count <= 0 || ViewModel.FirstProductPosition < 1)
                    return;
                // GetChildAt takes an index among the currently attached child views.
                var last = recyclerView.GetChildAt(ViewModel.FirstProductPosition);
                int[] locationlast = new int[2], locationscroll = new int[2];
                last.GetLocationInWindow(locationlast);
                scrollview.GetLocationOnScreen(locationscroll);

                var scrollDestination = locationlast[1] - locationscroll[1] - 40;

                if (scrollview.SmoothScrollingEnabled)
                { UI.RunOnUiThread(() => { scrollview.SmoothScrollBy(0, scrollDestination); }); }
                else { UI.RunOnUiThread(() => { scrollview.ScrollBy(0, scrollDestination); }); }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Chooses between two menus. While RegisterUi is neither transferring nor receiving, the
        /// full order menu is used; otherwise the register menu. The else-if condition is the exact
        /// negation, so one branch always runs.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (!ViewModel.RegisterUi.IsTransferringData && !ViewModel.RegisterUi.IsReceivingData)
            {
                // Adjusts the popup's items; most are hidden or retitled according to the tour
                // position, register UI and work context settings.
                Action<IMenu> configureMenu = m =>
                {
                    preDataEntryMenuItem = m.FindItem(Resource.Id.orderproduct_predataentry);
                    // The pre data entry item is always hidden here.
                    preDataEntryMenuItem.SetVisible(false);

                    postDataEntryMenuItem = m.FindItem(Resource.Id.orderproduct_postdataentry);
                    // A null AdditionalFieldsExist counts as false.
                    postDataEntryMenuItem.SetVisible(ViewModel.AdditionalFieldsExist.GetValueOrDefault());
                    // Uses the single additional field's name as the title when one is given,
                    // otherwise the generic post data entry text.
                    postDataEntryMenuItem.SetTitle(ViewModel.SingleAdditionalFieldName ?? Resources.GetString(Resource.String.PostDataEntry));

                    openSearchAreaMenuItem = m.FindItem(Resource.Id.orderproduct_open_search);
                    closeSearchAreaMenuItem = m.FindItem(Resource.Id.orderproduct_close_search);

                    // Exactly one of open search and close search stays visible, matching
                    // SearchAreaVisible.
                    if (ViewModel.SearchAreaVisible)
                        openSearchAreaMenuItem.SetVisible(false);
                    else
                        closeSearchAreaMenuItem.SetVisible(false);

                    var registerUi = ViewModel.RegisterUi;
                    // Send to register is hidden on loading positions, without a register UI, or
                    // when sending is disabled.
                    if (ViewModel.TourPosition.IsLoading || (registerUi == null || !registerUi.IsSendToRegisterEnabled))
                    {
                        var item = m.FindItem(Resource.Id.orderproduct_sendToRegister);
                        if (item != null)
                            item.SetVisible(false);
                    }

                    var menuApcdRegister = m.FindItem(Resource.Id.orderproduct_receiveFromRegister);
                    // `&&` binds tighter than `||`. The item is hidden when loading without
                    // register loading, or with no register UI, or when receiving is disabled.
                    // Example: loading, register loading enabled and receiving enabled keeps it
                    // visible.
                    if (ViewModel.TourPosition.IsLoading && !ViewModel.IsRegisterLoadingEnabled || (registerUi == null || !registerUi.IsReceiveFromRegisterEnabled) )
                    {
                        if (menuApcdRegister != null)
                            menuApcdRegister.SetVisible(false);
                    }

                    IWorkContext wc = UI.Resolve<IWorkContext>();
                    // True when any configured measurement system has the Receive feature; an
                    // empty list gives false.
                    var receiveMeteredIsEnabled = Config.Settings.MeasurementSystemList.List.Any(r => wc.DB.PPCCManage.HasRegisterFeature(r.Id, RegisterFeature.Receive));

                    // Gravity drop receive has the same conditions as receive, plus metered
                    // receive and gravity drop both allowed.
                    if (ViewModel.TourPosition.IsLoading && !ViewModel.IsRegisterLoadingEnabled || (registerUi == null || !registerUi.IsReceiveFromRegisterEnabled || !receiveMeteredIsEnabled || !ViewModel.IsGravityDropAllowed))
                    {
                        var item = m.FindItem(Resource.Id.orderproduct_receiveGravityDropFromRegister);
                        if (item != null)
                            item.SetVisible(false);
                    }

                    // A still-visible receive item is retitled to the metered variant when metered
                    // receive is available.
                    if (menuApcdRegister != null && menuApcdRegister.IsVisible && receiveMeteredIsEnabled)
                        menuApcdRegister.SetTitle(Resources.GetString(Resource.String.Menu_ProductReceiveMeteredFromRegister));

                    if (!wc.DB.svz.CashBalanceOptions.HasFlag(FVDB.SVZ.CashBalanceOptions.DisplayPaymentReceiptMenu))
                        m.FindItem(Resource.Id.orderproduct_paymentreceipt).SetVisible(false);

                    // Off a loading position, the photo item gets the plain photo title.
                    if (!ViewModel.TourPosition.IsLoading)
                        m.FindItem(Resource.Id.orderproduct_photo).SetTitle(Resources.GetString(Resource.String.Menu_photo));

                    if (!wc.DB.svz.ChangeOrderNumber || ViewModel.TourPosition.IsLoading)
                        m.FindItem(Resource.Id.order_changeOrderNumber).SetVisible(false);

                    if (!wc.DB.svz.ChangePurchaseOrderNumber || ViewModel.TourPosition.IsLoading)
                        m.FindItem(Resource.Id.order_changePurchaseOrderNumber).SetVisible(false);

                    // Quick edit toggles and test product loading appear only on a testbed work
                    // context.
                    if (!wc.IsTestbed)
                    {
                        m.FindItem(Resource.Id.orderproduct_quickeditOn).SetVisible(false);
                        m.FindItem(Resource.Id.orderproduct_quickeditOff).SetVisible(false);
                        m.FindItem(Resource.Id.orderproduct_loadtestproducts).SetVisible(false);
                    }

                    if (ViewModel.TourPosition.IsLoading)
                    {
                        m.FindItem(Resource.Id.order_siteImages).SetVisible(false);
                    }

                    ActionBarHelper.ConfigureAssessmentMenu(m, Resource.Id.orderproduct_assessment, nameof(OrderProductView));
                };

                // Maps the chosen item id to an action; ids not listed here do nothing.
                Action<int> performAction = item =>
                {
                    if (item == Resource.Id.orderproduct_back)
                        ViewModel.Cancel();
                    else if (item == Resource.Id.orderproduct_open_search)
                    {
                        // Swaps the search items and shows the search area; close search does the
                        // reverse.
                        openSearchAreaMenuItem.SetVisible(false);
                        closeSearchAreaMenuItem.SetVisible(true);
                        ViewModel.SearchAreaVisible = true;
                    }
                    else if (item == Resource.Id.orderproduct_close_search)
                    {
                        openSearchAreaMenuItem.SetVisible(true);
                        closeSearchAreaMenuItem.SetVisible(false);
                        ViewModel.SearchAreaVisible = false;
                    }
                    // The register dialogs wait for the driver, so they run off the UI thread.
                    else if (item == Resource.Id.orderproduct_sendToRegister)
                        System.Threading.Tasks.Task.Run(() => ViewModel.ProductSendToRegister());
                    else if (item == Resource.Id.orderproduct_receiveFromRegister)
                        System.Threading.Tasks.Task.Run(() => ViewModel.ProductReceiveFromRegister());
                    else if (item == Resource.Id.orderproduct_receiveGravityDropFromRegister)
                        System.Threading.Tasks.Task.Run(() => ViewModel.ReceiveGravityDropFromRegister());
                    else if (item == Resource.Id.orderproduct_postdataentry)
                        System.Threading.Tasks.Task.Run(() => ViewModel.QueryAdditionalFields());
                    else if (item == Resource.Id.orderproduct_assessment)
                        ViewModel.AssessmentCommand.Execute();
                    else if (item == Resource.Id.orderproduct_photo)
                        ViewModel.TakeOrderPhoto();
                    else if (item == Resource.Id.orderproduct_paymentreceipt)
                        UI.ShowViewModel<INewPaymentReceiptViewModel>();
                    else if (item == Resource.Id.order_changeOrderNumber)
                        ViewModel.ChangeOrderNumber();
                    else if (item == Resource.Id.order_changePurchaseOrderNumber)
                        ViewModel.ChangePurchaseOrderNumber();
                    else if (item == Resource.Id.order_siteImages)
                        UI.ShowViewModel<IFullImageViewModel>();
                };

                inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
                // The listener is given the order menu resource, configureMenu to adjust its items
                // and performAction to handle a chosen item id.
                OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.orderproductactivity_actions, configureMenu, performAction));
            }
            else if (ViewModel.RegisterUi.IsTransferringData || ViewModel.RegisterUi.IsReceivingData)
            {
                Action<IMenu> configureMenu = m =>
                {
                    // Register mode offers only the additional fields item, and only when such
                    // fields exist.
                    if (!ViewModel.RegisterScreenAdditionalFieldsExist)
                        m.FindItem(Resource.Id.register_showadditionalfields).SetVisible(false);
                };

                Action<int> performAction = item =>
                {
                    if (item == Resource.Id.register_showadditionalfields)
                    {
                        // Runs off the UI thread, like the other register dialogs.
                        System.Threading.Tasks.Task.Run(() => { ViewModel.ShowRegisterReceiveScreenAdditionalFields(); });
                    }
                };

                inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
                OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.registeractivity_actions, configureMenu, performAction));
            }

            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override void OnResume()
        {
            Log.Trace("OrderProductView resumed");
            // Data is reloaded on resume only when the view model asks for it and quick edit is
            // off.
            if (ViewModel.ReloadDataAtOnResume && !ViewModel.IsQuickEditEnabled)
            {
                ViewModel.ReloadData();
            }
            recyclerView?.AddOnScrollListener(_onScrollListener);
            base.OnResume();
            // Re-arms the one-shot scroll so the next layout change scrolls to the first product
            // again.
            isLayoutChanged = true;
        }

        public override void OnStop()
        {
            // Paired with the AddOnScrollListener in OnResume, so the listener is attached only
            // between resume and stop.
            recyclerView?.RemoveOnScrollListener(_onScrollListener);
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            ViewModel.RegisterUi.PropertyChanged -= ViewModel_PropertyChanged;
            base.OnDestroyView();
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared as strings. Animation calls are posted to the UI thread
            // whichever thread raises the event. Invalidating the menu rebuilds it through
            // OnCreateOptionsMenu, switching between order and register mode.
            if (e.PropertyName.Equals("IsTransferringData"))
            {
                if (ViewModel.RegisterUi.IsTransferringData)
                {
                    UI.RunOnUiThread(() => _animationHelperTransfer.StartAnimation());
                }
                else
                {
                    UI.RunOnUiThread(() => _animationHelperTransfer.StopAnimation());
                }
                this.Activity?.InvalidateOptionsMenu();
            }
            else if (e.PropertyName.Equals("IsReceivingData"))
            {
                if (ViewModel.RegisterUi.IsReceivingData)
                {
                    // The receive animation starts only while the receive view model shows its
                    // loading state.
                    if (ViewModel.RegisterUi.ReceiveViewModel.LoadingVisible)
                    {
                        UI.RunOnUiThread(() => _animationHelperReceive.StartAnimation());
                    }
                }
                else
                {
                    UI.RunOnUiThread(() => _animationHelperReceive.StopAnimation());
                }

                this.Activity?.InvalidateOptionsMenu();
            }
            else if (e.PropertyName.Equals("LoadingVisible"))
            {
                // Hiding the loading state stops the receive animation even if receiving is still
                // in progress.
                if (!ViewModel.RegisterUi.ReceiveViewModel.LoadingVisible)
                {
                    UI.RunOnUiThread(() => _animationHelperReceive.StopAnimation());
                }
            }
        }
    }
}
