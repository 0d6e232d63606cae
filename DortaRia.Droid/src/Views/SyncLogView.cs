using Android.App;
using Android.OS;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    /// <summary>The data transfer opened from the main menu's drawer: runs the transfer and lists the export files sent.</summary>
    [Activity(Label = "SyncLogView", Icon = "@drawable/menu_sync")]
    public class SyncLogView : DortaRiaActivity<ISyncLogViewModel>
    {
        protected override void OnCreateWhenInitialized(Bundle bundle, IWorkContext wc)
        {
            base.OnCreateWhenInitialized(bundle, wc);
            SetContentView(Resource.Layout.SyncLogLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.Title = Resources.GetString(Resource.String.MenuItem_sync);
        }
    }
}
