/*
 * Hosts the new payment receipt screen through INewPaymentReceiptViewModel, showing an up arrow
 * and a fixed title without the home icon or logo.
 */
using Android.App;
using Android.OS;
using Android.Views;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;
using SupportResource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "NewPaymentReceipt", Theme = "@style/DortaRiaTheme")]
    public class NewPaymentReceiptView : DortaRiaActivity<INewPaymentReceiptViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);
            SetContentView(SupportResource.Layout.NewPaymentReceiptLayout);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.SetTitle(SupportResource.String.ActionBar_newPaymentReceipt);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow cancels through the view model first, and the base activity then
            // handles the item and supplies the return value.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
