/*
 * Hosts the order adjustment screen through IOrderAdjustmentViewModel with an up arrow and a title
 * from string resources. Both the up arrow and the hardware back key are routed to the view
 * model's Cancel, so leaving the screen always goes through the view model.
 */
using Android.App;
using Android.OS;
using Android.Views;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;
using SupportResource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "OrderAdjustmentView", Theme = "@style/DortaRiaTheme")]
    public class OrderAdjustmentView : DortaRiaActivity<IOrderAdjustmentViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);
            SetContentView(SupportResource.Layout.OrderAdjustmentLayout);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(SupportResource.String.ActionBar_orderAdjustment);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The base result is discarded, and every menu item, whether Home or not, is reported
            // as handled.
            base.OnOptionsItemSelected(item);
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    ViewModel.Cancel();
                    return true;
            }
            return true;
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                // Back is consumed here instead of taking the default back navigation; other keys
                // fall through to the base activity.
                case Keycode.Back:
                    ViewModel.Cancel();
                    return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
    }
}
