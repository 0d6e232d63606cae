/*
 * Runs the main screen: a left navigation drawer beside a fragment area, where
 * InitChildViewModelDefs maps each child view model type to a fragment factory and an action bar
 * title function. On create it sets up the drawer and its toggle. It then shows the child recorded
 * in the work context or the tour list, or it restores the saved title. UpdateActionBar keeps the
 * title fields and the enabled state of the sync and logout drawer items in step with the current
 * child. Show requests that arrive after OnStop and before OnResume are parked in the work context
 * by CheckIfCanShow and replayed in OnResume, with _viewIsActiveLock guarding the flag.
 * CreateMenuItems rebuilds the drawer entries from the SVZ settings when the view model is set and
 * when the language changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.ViewModels;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Mobile.Ppcc.Droid.Helpers;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "   Tour List", ConfigurationChanges = ConfigChanges.Locale)]
    public class MainMenuView : FragmentHostViewBase<IMainMenuChildViewModel>
    {
        DrawerLayout _drawer;
        MyActionBarDrawerToggle _drawerToggle;
        /// <summary>
        /// Only UpdateActionBar writes these two fields, and it always gives both the same value.
        /// The drawer open and close handlers put one of them back into the action bar.
        /// </summary>
        string _drawerTitle;
        string _title;
        MvxListView _drawerList;
        /// <summary>
        /// OnResume sets this to true once the work context is initialized, and OnStop clears it.
        /// CheckIfCanShow reads it to decide whether a show request must be parked.
        /// </summary>
        bool _viewIsActive;
        /// <summary>
        /// Both fields are kept so UpdateActionBar can enable or disable these items. They are null
        /// until CreateMenuItems has run, which is why UpdateActionBar checks them.
        /// </summary>
        Core.ViewContracts.MenuItem _logoutMenuItem;
        Core.ViewContracts.MenuItem _syncMenuItem;
        readonly object _viewIsActiveLock = new object();

        


        /// <summary>
        /// The dictionary is built only once, so later calls keep the first one. Each entry pairs a
        /// factory for a new fragment view with a title function that takes the child view model.
        /// For example, a TourViewModel whose Tour.Index is 3 gets the tour string followed by "
        /// 3".
        /// </summary>
        protected override void InitChildViewModelDefs()
        {
            if (ChildViewModelDefs != null)
            {
                return;
            }
            ChildViewModelDefs = new Dictionary<Type, ChildViewDef>
            {
                { typeof(TourListViewModel), new ChildViewDef(() => new TourListView(), _ => Resources.GetString(Resource.String.ActionBar_tourlist)) },
                { typeof(TourViewModel), new ChildViewDef(() => new TourView(), a => Resources.GetString(Resource.String.ActionBar_tour) + " " + ((TourViewModel)a).Tour.Index)},
                { typeof(OrderViewModel), new ChildViewDef(() => new OrderView(), a =>
                {
                    // The first matching case wins, in this order: OSR, last position, loading,
                    // then a non-blank CustomOrderTitle from settings, and finally the default
                    // order string. A position that is both last and loading therefore gets the
                    // home-location title.
                    if (((OrderViewModel)a).TourPosition.IsOsr)
                        return Resources.GetString(Resource.String.ActionBar_osrDelivery);
                    if (((OrderViewModel)a).TourPosition.IsLastPosition)
                        return Resources.GetString(Resource.String.ActionBar_orderHomeLocation);
                    if (((OrderViewModel)a).TourPosition.IsLoading)
                        return Resources.GetString(Resource.String.ActionBar_loading);
                    string customerTitle = UI.Resolve<IWorkContext>().DB.svz.CustomOrderTitle;
                    if (!string.IsNullOrWhiteSpace(customerTitle))
                        return customerTitle;                    
                    return Resources.GetString(Resource.String.ActionBar_order); 
                })},
                { typeof(OrderProductViewModel), new ChildViewDef(() => new OrderProductView(), _ => Resources.GetString(Resource.String.ActionBar_orderproducts))},
				{ typeof(DepotMenuViewModel), new ChildViewDef(() => new DepotMenuView(), _ => Resources.GetString(Resource.String.ApplicationName))},
                { typeof(RefuelListViewModel), new ChildViewDef(() => new RefuelListView(), _ => Resources.GetString(Resource.String.ActionBar_refuelList))},
            };
        }

        /// <summary>
        /// The as cast yields null when the base view model does not implement IMainMenuViewModel.
        /// </summary>
        public new IMainMenuViewModel ViewModel
        {
            get => base.ViewModel as IMainMenuViewModel;
        }

        protected override void OnCreateWhenInitialized(Bundle savedInstanceState, IWorkContext wc)
        {
            Log.Trace("MainMenuView.OnCreateWhenInitialized start");
            base.OnCreateWhenInitialized(savedInstanceState, wc);

            // This runs before SetContentView, so any theme it applies is already in place when
            // the layout is inflated.
            CheckDayNightTheme(wc);

            SetContentView(Resource.Layout.MainMenuLayout);

            _drawer = FindViewById<DrawerLayout>(Resource.Id.main_drawer_layout);
            _drawerList = FindViewById<MvxListView>(Resource.Id.main_left_drawer);
            
            // The up button is shown with the custom icon set below, because the default drawer
            // indicator is turned off on the toggle.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);

            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_tourlist);

            _drawerToggle = new MyActionBarDrawerToggle(
                this, 
                _drawer,                 
                Resource.String.ActionBar_tourlist,
                Resource.String.ActionBar_tourlist
            )
            {
                DrawerIndicatorEnabled = false
            };
            _drawerToggle.SetHomeAsUpIndicator(Resource.Drawable.main_menu_icon);

            // Each handler swaps the title and invalidates the options menu, so
            // OnPrepareOptionsMenu runs again and hides or shows the items to match the drawer
            // state.
            _drawerToggle.DrawerClosed += (a, b) => {
                SupportActionBar.Title = _title;
                InvalidateOptionsMenu();
            };

            _drawerToggle.DrawerOpened += (a, b) => {
                SupportActionBar.Title = _drawerTitle;
                InvalidateOptionsMenu();
            };

            _drawer.AddDrawerListener(_drawerToggle);

            // On a fresh start, a fragment type recorded in the work context is shown again, and
            // otherwise the tour list is shown. On recreation, only the title is restored, read
            // from the "title" key that OnSaveInstanceState writes.
            if (savedInstanceState == null)
            {
                // The cast to the concrete WorkContext throws InvalidCastException if the resolved
                // context is of another type.
                var tourListViewModelType = ((WorkContext)UI.Resolve<IWorkContext>()).CurrentlyShownFragmentViewModel;
                if (tourListViewModelType != null)
                {
                    UI.ShowViewModel(tourListViewModelType);
                }
                else
                {
                    UpdateActionBar(Resources.GetString(Resource.String.ActionBar_tourlist));
                    UI.ShowTourList(wc);
                }
            }
            else
            {
                var titleFromState = savedInstanceState.GetString("title");
                Log.Trace("MainMenuView.OnCreateWhenInitialized UpdateActionBar title: " + titleFromState);
                UpdateActionBar(titleFromState);
            }

            // The broadcast is sent on every create, including recreation from saved state.
            SendBroadcast(IntentHelper.CreateWithPackage("dortaria.closelogin"));

            Log.Trace("MainMenuView.OnCreateWhenInitialized end");
        }

        /// <summary>
        /// Logout is enabled only for the tour list, tour and depot menu children, and sync is
        /// enabled for those plus the order child. For example, with an OrderViewModel child, sync
        /// is enabled and logout is disabled.
        /// </summary>
        protected override void UpdateActionBar(string title)
        {
            SupportActionBar.Title =_title = _drawerTitle = title;

            if (_logoutMenuItem != null)
            {
                _logoutMenuItem.IsEnabled =
                    ViewModel.ChildViewModel is TourListViewModel ||
                    ViewModel.ChildViewModel is TourViewModel ||
                    ViewModel.ChildViewModel is DepotMenuViewModel;
            }

            if (_syncMenuItem != null)
            {
                _syncMenuItem.IsEnabled =
                    ViewModel.ChildViewModel is TourListViewModel ||
                    ViewModel.ChildViewModel is TourViewModel ||
                    ViewModel.ChildViewModel is DepotMenuViewModel ||
                    ViewModel.ChildViewModel is OrderViewModel;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // This is read back under the same key when the activity is recreated with a saved
            // state.
            outState.PutString("title", _title);
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // SyncState runs after the state is restored, so the toggle indicator matches whether
            // the drawer is open or closed.
            _drawerToggle?.SyncState();
        }

        /// <summary>
        /// Setting the flag and replaying the parked request happen under the same lock that
        /// CheckIfCanShow takes. A request is therefore either parked before the flag turns true
        /// and replayed here, or it sees the flag and is shown directly. Clearing the stored
        /// request after Show means it is replayed only once.
        /// </summary>
        protected override void OnResume()
        {
            if (UI.IsWorkContextInitialized(out var workContext))
            {
                _drawer.CloseDrawers();
                lock (_viewIsActiveLock)
                {
                    _viewIsActive = true;
                    if (workContext.ChildToBeShownWhenMainViewGetsActive != null)
                    {
                        Log.Trace($"MainViewResumed - ShowViewModelType={workContext.ChildToBeShownWhenMainViewGetsActive.ViewModelType.Name}", LogCategory.View);
                        Show(workContext.ChildToBeShownWhenMainViewGetsActive);
                        workContext.ChildToBeShownWhenMainViewGetsActive = null;
                    }
                }
            }
            base.OnResume();
        }

        public override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            _drawerToggle?.OnConfigurationChanged(newConfig);
        }


        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            if (_drawer != null)
            {
                // Every options item is hidden while the left drawer list is open. This check runs
                // again after each InvalidateOptionsMenu call in the drawer handlers.
                var drawerOpen = _drawer.IsDrawerOpen(_drawerList);
                for (var i = 0; i < menu.Size(); i++)
                {
                    menu.GetItem(i).SetVisible(!drawerOpen);
                }
            }
            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Back is always consumed. The child handles it first, and if the child returns false
            // the task moves to the background instead of the activity finishing. With no child,
            // the null-conditional call yields null rather than false, so nothing happens.
            if (keyCode == Keycode.Back)
            {
                Log.Trace("MainMenuView back button pressed. Current ChildViewModel = " + ViewModel.ChildViewModel?.GetType().Name);
                if (ViewModel.ChildViewModel?.HandleBackButton() == false)
                {
                    MoveTaskToBack(true);
                }

                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toggle gets the first chance at the home button, which opens or closes the
            // drawer.
            if (_drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Menu items are built only after the view model exists, because they are assigned to
        /// ViewModel.MenuItems.
        /// </summary>
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            CreateMenuItems();
        }

        private void CreateMenuItems()
        {
            var svz = FvRegistry.Resolve<Core.FVDB.SVZ.SVZ>();
            // If SVZ does not resolve, both flags fall back to false, so inventory and receipts
            // are listed while cash balance and safety check are left out.
            var hideProducts = svz?.DeactivateProductsAndBillingLogic ?? false;
            var depotVersion = svz?.DepotVersionOptions.HasFlag(Core.FVDB.SVZ.DepotVersionOptions.TourDepot) ?? false;

            ViewModel.MenuItems = new List<Core.ViewContracts.MenuItem>
            {
                new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_messages), Resource.Drawable.menu_messages, UI.ShowViewModel<IMessageListViewModel>)
            };
            // Inventory is listed only when products are not deactivated and the depot options
            // lack TourDepot.
            if (!hideProducts)
            {
                if (!depotVersion)
                {
                    ViewModel.MenuItems.Add(new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_inventory), Resource.Drawable.menu_inventory, () => UI.ShowInventory(false)));
                }
            }

            ViewModel.MenuItems.Add(new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_timelog), Resource.Drawable.menu_time_log,
                UI.ShowViewModel<ITimeLogListViewModel>));

            if (!hideProducts)
            {
                ViewModel.MenuItems.Add(new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_receipts), Resource.Drawable.menu_receipt_log,
                    UI.ShowReceiptManagement));
            }

            if (svz != null && svz.CashBalanceOptions != Core.FVDB.SVZ.CashBalanceOptions.None)
            {
                ViewModel.MenuItems.Add(new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_cashBalance), Resource.Drawable.cash_balance,
                    UI.ShowViewModel<ICashBalanceViewModel>));
            }

            ViewModel.MenuItems.Add(new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_settings), Resource.Drawable.menu_settings, UI.ShowViewModel<SettingsViewModel>));

            if (svz != null && svz.AllowShowingSafetyCheckPaper)
            {
                ViewModel.MenuItems.Add(new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_safetycheck), Resource.Drawable.menu_safetycheck,
                    () => CallAsyncAndCloseDrawer(UI.ShowViewModel<ISafetyCheckPaperViewModel>)));
            }

            // The sync and logout items are stored in fields so UpdateActionBar can change their
            // enabled state.
            ViewModel.MenuItems.Add((_syncMenuItem = new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_sync), Resource.Drawable.menu_sync,
                async () => CallAsyncAndCloseDrawer(UI.ShowViewModel<ISyncLogViewModel>))));

            ViewModel.MenuItems.Add((_logoutMenuItem = new Core.ViewContracts.MenuItem(Resources.GetString(Resource.String.MenuItem_logout), Resource.Drawable.menu_logout,
                async () => CallAsyncAndCloseDrawer(UI.ShowViewModel<ILogoutViewModel>))));
        }

        /// <summary>
        /// The action runs on the thread pool and the returned task is not kept, so the drawer
        /// closes at once without waiting for the action to finish.
        /// </summary>
        private void CallAsyncAndCloseDrawer(Action action)
        {
            Task.Run(action);
            _drawer.CloseDrawers();
        }

        protected override void OnLanguageChanged()
        {
            // The menu is rebuilt so its labels come from the newly selected language resources.
            CreateMenuItems();
            RecreateFragment();
        }

        protected override void OnStop()
        {
            ViewStateSaver.SaveViewState(null);
            // From here on, show requests are parked by CheckIfCanShow until the next OnResume.
            _viewIsActive = false;
            base.OnStop();
        }

        protected override void OnThemeChanged()
        {
            RecreateFragment();
        }

        /// <summary>
        /// While the view is inactive, the request is stored in the work context's single slot,
        /// replacing any earlier parked one, and false stops it from being shown now.
        /// </summary>
        protected override bool CheckIfCanShow(MvxViewModelRequest request)
        {
            lock (_viewIsActiveLock)
            {
                if (!_viewIsActive)
                {
                    UI.Resolve<IWorkContext>().ChildToBeShownWhenMainViewGetsActive = request;
                    Log.Trace($"MainViewNotActiveRequestStored - ViewModelType={request.ViewModelType.Name}", LogCategory.View);
                    return false;
                }
            }
            return true;
        }

        protected override void CloseDrawer()
        {
            // Only the drawer that holds the menu list is closed.
            _drawer.CloseDrawer(_drawerList);
        }

    }
}
