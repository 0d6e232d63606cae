/*
 * Shows the delivery authorization screen. Every way out of it goes through the view model's
 * Cancel: the Up arrow, the back key and the back-pressed callback. The title is the localized
 * delivery authorization text.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Dortaria.TextMessage;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Resources;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "DeliveryAuthorizationView", Theme = "@style/DortaRiaTheme")]
    public class DeliveryAuthorizationView : DortaRiaActivity<IDeliveryAuthorizationViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);
            this.SetContentView(Resource.Layout.DeliveryAuthorization);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = TextMsgNg.Delivery_Authorization;
        }
        /// <summary>
        /// True is returned for any item, so no selected item is passed on to later handlers.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
                return true;
            }

            return true;
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // The back key is consumed here after Cancel, and the base key handling is skipped for
            // it.
            if (keyCode == Keycode.Back)
            {
                ViewModel.Cancel();
                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        public override void OnBackPressed()
        {
            // Cancel runs before the base handler finishes the activity.
            ViewModel.Cancel();
            base.OnBackPressed();
        }
    }
}
