/*
 * Shows the customer time log screen under a localized title with the home icon shown. The view
 * model is disposed when the back button leaves the screen.
 */
using Android.App;
using Android.OS;
using Android.Views;

using DortaRia.Core.FVDB;
using static DortaRia.Core.UI;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;
using DortaRia.Droid.ViewBaseClasses;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using DortaRia.Core;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "CustomerTimeLogView", Icon = "@drawable/menu_time_log")]           
    public class CustomerTimeLogView : DortaRiaActivity<ICustomerTimeLogViewModel>
    {
        protected override void OnCreate(Bundle bundle) 
        {
            base.OnCreate(bundle);
            // The action bar title is set before the content view is inflated.
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_customertimelog);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            this.SetContentView(Resource.Layout.CustomerTimeLogLayout);
        }

        public override void OnBackPressed()
        {
            // The view model is disposed before the base handler finishes the activity, so it is
            // released on this exit path.
            ViewModel.Dispose();
            base.OnBackPressed();
        }
    }
}
