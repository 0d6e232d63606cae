/*
 * Hosts the screen for entering a new cash balance entry through INewExpenseViewModel, with an up
 * arrow and a title chosen from a parameter held in the work context. Pressing the up arrow
 * disposes the view model and then passes the item to the base activity.
 */
using Android.App;
using Android.OS;
using Android.Views;
using DortaRia.Common.DB.Enums;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;
using SupportResource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "NewExpense", Theme = "@style/DortaRiaTheme")]
    public class NewExpenseView : DortaRiaActivity<INewExpenseViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);
            SetContentView(SupportResource.Layout.NewExpenseLayout);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            // The type is read from the first non-serialized view-model parameter kept by the
            // resolved work context.
            var cashBalanceType = ViewParameterHelpers.GetViewParameter<CashBalanceType>(UI.Resolve<IWorkContext>(), ViewParameterNotSerialized.ViewModelParameter1);
            // Only CashBalanceType.Expense gets the new-expense title; any other value shows the
            // new-bank-transfer title.
            SupportActionBar.SetTitle(cashBalanceType == CashBalanceType.Expense ? SupportResource.String.ActionBar_newExpense : SupportResource.String.ActionBar_newBankTransfer);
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
