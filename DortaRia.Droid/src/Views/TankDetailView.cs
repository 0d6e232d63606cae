/*
 * Shows tank details under a fixed title from the text message class. The view model is cancelled
 * whenever the user leaves through the Up button or the back key.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "TankDetailView", Theme = "@style/DortaRiaTheme")]


    public class TankDetailView : DortaRiaActivity<ITankDetailViewModel>
    {

        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);
            SetContentView(DortaRia.Mobile.Ppcc.Droid.Resource.Layout.TankDetail);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Dortaria.TextMessage.TextMsgNg.Tank_Detail;

        }

        /// <summary>
        /// Returns true for every item, and only Up triggers Cancel.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
            }
            return true;

        }



        /// <summary>
        /// Unlike the Up path, back runs the default back handling after Cancel.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.Cancel();
            base.OnBackPressed();

        }


    }

}
