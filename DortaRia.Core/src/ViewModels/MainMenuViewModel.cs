/*
 * Builds and runs the app's main drawer menu once a work context exists. The constructor either
 * hands over to the splash screen or fills the menu from the resolved SVZ options, copies the
 * context's theme and turns on automatic import. Each menu entry runs its target through
 * CallAsyncAndCloseDrawer, which starts the work on a background task and closes the drawer at
 * once. When the view appears under Xamarin.Forms, the master view and the tour list are also
 * shown, a single time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.ViewModels
{
    public sealed class MainMenuViewModel :
        ViewModelWithChild<IMainMenuChildViewModel>,
        IMainMenuViewModel
    {
        readonly IWorkContext _context;
        List<MenuItem> _menuItems;
        bool _isMenuOpen;
        /// <summary>
        /// Guards InitializeViewModels so the master and tour list views are shown only on the
        /// first ViewAppearing, not on every later return to this view.
        /// </summary>
        bool _childrenInitialized = false;
        ColorTheme _currentTheme;

        public bool IsMenuOpen
        {
            get => _isMenuOpen;
            set => SetProperty(ref _isMenuOpen, value, nameof(IsMenuOpen));
        }

        // Das MenuItem wird im MainMenuMasterView angezeigt
        public List<MenuItem> MenuItems
        {
            get => _menuItems;
            set
            {
                _menuItems = value;
                RaisePropertyChanged(() => MenuItems);
            }
        }

        public ColorTheme CurrentTheme
        {
            get => _currentTheme;
            set
            {
                _currentTheme = value;
                RaisePropertyChanged(() => CurrentTheme);
            }
        }

        public MainMenuViewModel()
        {
            // Without an initialized context the view model disposes itself and shows the splash
            // screen; the return skips menu creation and the theme and import steps that use
            // _context.
            if (!UI.IsWorkContextInitialized(out _context))
            {
                Dispose();
                UI.ShowViewModel<ISplashScreenViewModel>();
                return;
            }

            CreateMenuItems();

            CurrentTheme = _context.CurrentTheme;
            _context.DB.LiveDataSender.AutoImportEnabled();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            InitializeViewModels();

        }

        public void Sync()
        {
            _context.DB.LiveDataSender.DataHasChanged();
            _context.DB.LiveDataSender.SendDataManuell();
            //Absicherung wegen Möglichem AbortSendCondition-Cancel beim Sync:
            _context.DB.LiveDataSender.AutoImportEnabled();
        }

        public void Logout()
        {
            // Pending timed actions are committed first, before the logout view is shown.
            PendingTimedActions.CommitAll();
            UI.ShowViewModel<ILogoutViewModel>();
        }

        public bool OnBackButtonPressed()
        {
            // Always returns false and has no other effect.
            return false;
        }

        /// <summary>
        /// Children initialisieren.
        /// Dafür ist kein plattformabhängiger Override notwendig.
        /// </summary>
        void InitializeViewModels()
        {
            //Init des Kindes ist nur notwendig, wenn Xamarin.Forms benutzt wird.
            if (UI.IsRunningInXamarinForms && _childrenInitialized == false)
            {
                _childrenInitialized = true;
                UI.ShowViewModel<IMainMenuMasterViewModel>();
                //Defaultmässig die Tourenliste in den Child anzeigen
                UI.ShowViewModel<ITourListViewModel>();
            }
        }

        void CreateMenuItems()
        {
            SVZ svz = FvRegistry.Resolve<SVZ>();
            // A missing SVZ counts as both flags false, so the inventory and receipt entries
            // appear, while cash balance and safety check, which need a non-null SVZ, stay hidden.
            bool deactivateProductsAndBillingLogic = svz?.DeactivateProductsAndBillingLogic ?? false;
            bool inventoryManagementDisabled = svz?.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled) ?? false;
            // Only this assignment raises a MenuItems change notification; the entries added below
            // go into the same list through the getter. Messages is always the first entry.
            MenuItems = new List<MenuItem>()
            {
                new MenuItem(Dortaria.TextMessage.TextMsgNg.MenuItem_messages, "menu_messages.png"
                    ,() => { CallAsyncAndCloseDrawer(UI.ShowViewModel<IMessageListViewModel>); })
            };

            // Inventory needs both flags clear. For example, with billing logic active but
            // InventoryManagementDisabled set, this entry is left out while receipt management
            // below still appears.
            if (!deactivateProductsAndBillingLogic && !inventoryManagementDisabled)
            {
                MenuItems.Add(new MenuItem(
                    Dortaria.TextMessage.TextMsgNg.MenuItem_inventory, "menu_inventory.png",
                    () => {
                        CallAsyncAndCloseDrawer(() => { UI.ShowInventory(false); });
                    })
                );
            }

            MenuItems.Add(new MenuItem(
                Dortaria.TextMessage.TextMsgNg.MenuItem_timelog, "menu_time_log.png",
                () => { CallAsyncAndCloseDrawer(UI.ShowViewModel<ITimeLogListViewModel>); })
                );

            //Belegslogik
            if (!deactivateProductsAndBillingLogic)
            {
                MenuItems.Add(new MenuItem(
                     Dortaria.TextMessage.TextMsgNg.ActionBar_receiptManagement, "menu_receipt_log.png",
                     () => { CallAsyncAndCloseDrawer(UI.ShowReceiptManagement); })
                 );
            }

            // Neu: Kassenbuch je nach SVZ-Option
            if (svz != null && svz.CashBalanceOptions != CashBalanceOptions.off)
            {
                MenuItems.Add(new MenuItem(
                    Dortaria.TextMessage.TextMsgNg.MenuItem_cashBalance, "cash_balance.png",
                    () => { CallAsyncAndCloseDrawer(UI.ShowViewModel<ICashBalanceViewModel>); })
                );
            }

            // Settings, sync and logout are always added. With every optional entry shown, the
            // order is messages, inventory, time log, receipts, cash balance, settings, safety
            // check, sync, logout.
            MenuItems.Add(new MenuItem(
                Dortaria.TextMessage.TextMsgNg.MenuItem_settings, "menu_settings.png",
                () => { CallAsyncAndCloseDrawer(UI.ShowViewModel<SettingsViewModel>); })
                );
            if (svz != null && svz.AllowShowingSafetyCheckPaper)
            {
                MenuItems.Add(new MenuItem(
                    Dortaria.TextMessage.TextMsgNg.MenuItem_safetycheck, "menuItem_safetycheck.png",
                    () => { CallAsyncAndCloseDrawer(UI.ShowViewModel<ISafetyCheckPaperViewModel>); })
                 );
            }

            MenuItems.Add(new MenuItem(
                Dortaria.TextMessage.TextMsgNg.MenuItem_sync, "menu_sync.png",
                () => { CallAsyncAndCloseDrawer(Sync); })
                );

            MenuItems.Add(new MenuItem(
                Dortaria.TextMessage.TextMsgNg.MenuItem_logout, "menu_logout.png",
                () => { CallAsyncAndCloseDrawer(Logout); })
                );
        }

        /// <summary>
        /// Task.Run queues the action on the thread pool without awaiting it, so IsMenuOpen turns
        /// false straight away, before the target view or sync has finished.
        /// </summary>
        private void CallAsyncAndCloseDrawer(Action action)
        {
            Task.Run(action);
            IsMenuOpen = false;
        }

    }
}
