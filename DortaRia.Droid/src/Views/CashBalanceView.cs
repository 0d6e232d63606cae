/*
 * Shows the cash balance screen: OnCreate inflates the layout and sets up the action bar with an
 * up arrow and a title, and OnResume reloads the items through the ViewModel. The options menu
 * offers new receipt, new disbursement and new exchange entries. Its work is split into two
 * delegates handed to a TopMenuIconClickListener: one hides the entries the work context's options
 * do not allow, and the other routes the chosen id to the matching screen through UI. Pressing
 * home disposes the ViewModel before the base handling runs.
 */
using Android.App;
using Android.Icu.Text;
using Android.OS;
using Android.Views;
using System;
using System.Text;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Core;
using DortaRia.Droid.ViewHelpers.ActionBar;
using static DortaRia.Core.UI;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "CashBalanceView", Icon = "@drawable/AbCashBalanceIconsPadding")]            
    public class CashBalanceView : DortaRiaActivity<ICashBalanceViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);
            this.SetContentView(Resource.Layout.CashBalanceLayout);

            // Up navigation is enabled, so the arrow raises the Home item handled in
            // OnOptionsItemSelected.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            // No custom view is shown in the bar, so the title set below is what appears.
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_cashBalance);
        }

        protected override void OnResume()
        {
            // Reloads before the base resume on every return, so receipts or expenses added on
            // other screens are listed.
            ViewModel.LoadCashBalanceItems();
            base.OnResume();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if(item.ItemId == global::Android.Resource.Id.Home)
            {
                // Only the Home item disposes the ViewModel; every item still goes on to the base
                // handler, whose result is returned.
                ViewModel.Dispose();
            }
            return base.OnOptionsItemSelected(item);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Acts on the popup menu m passed in, not on the bar's menu, and reads the options
            // from the work context resolved when it runs.
            Action<IMenu> onNewOption = (IMenu m) =>
            {
                IWorkContext workContext = UI.Resolve<IWorkContext>();
                // Each menu entry stays visible only when the matching flag is set in the
                // CashBalanceOptions.
                if (!workContext.DB.svz.CashBalanceOptions.HasFlag(CashBalanceOptions.AllowNewReceipt))
                {
                    m.FindItem(Resource.Id.cashBalance_newReceipt).SetVisible(false);
                }

                if (!workContext.DB.svz.CashBalanceOptions.HasFlag(CashBalanceOptions.AllowNewDisbursement))
                {
                    m.FindItem(Resource.Id.cashBalance_newExpense).SetVisible(false);
                }

                if (!workContext.DB.svz.CashBalanceOptions.HasFlag(CashBalanceOptions.AllowNewExchange))
                {
                    m.FindItem(Resource.Id.cashBalance_newBankTransfer).SetVisible(false);
                }
            };
            // Gets the selected item id; an id that matches none of the three branches does
            // nothing.
            Action<int> onNewItemSelected = (int item) =>
            {
                if (item == Resource.Id.cashBalance_newExpense)
                {
                    // Expense and bank transfer use the same ShowNewExpenseViewModel and differ
                    // only in the CashBalanceType passed, Disbursement or Exchange.
                    UI.ShowNewExpenseViewModel(CashBalanceType.Disbursement);
                }
                else if (item == Resource.Id.cashBalance_newReceipt)
                {
                    UI.ShowViewModel<INewPaymentReceiptViewModel>();
                }
                else if (item == Resource.Id.cashBalance_newBankTransfer)
                {
                    UI.ShowNewExpenseViewModel(CashBalanceType.Exchange);
                }
            };
            // Only the three-dots icon is inflated into the bar; the cash balance actions open as
            // a separate popup from its click listener.
            MenuInflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            // The listener gets the popup's menu resource and both delegates; returning true lets
            // the inflated menu be shown.
            OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.cashBalance_actions, onNewOption, onNewItemSelected));
            return true;
        }
    }
}
