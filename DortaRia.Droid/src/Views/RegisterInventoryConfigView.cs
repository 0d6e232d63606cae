/*
 * Sets up the action bar for an IRegisterInventoryConfigViewModel and disposes the view model
 * whether the user leaves through the up arrow or the back button.
 */
using Android.App;
using Android.Content.PM;
using DortaRia.Droid.ViewBaseClasses;
using AndroidX.AppCompat.App;
using Android.Views;
using Android.OS;
using DortaRia.Core.ViewContracts;
using DortaRia.Core;
using DortaRia.Droid.ViewHelpers;

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// RegisterInventoryConfig view.
    /// </summary>
    [Activity(Label = "RegisterInventoryConfigView", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class RegisterInventoryConfigView : DortaRiaActivity<IRegisterInventoryConfigViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.RegisterInventoryConfigLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_RegisterInventoryConfig_Title);           
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                // Disposed before the base handles the item.
                ViewModel.Dispose();
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // Disposed first, then the base performs normal back navigation.
            ViewModel.Dispose();
            base.OnBackPressed();
        }
    }
}
