using System.Threading.Tasks;
using Android.App;
using Android.OS;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace DortaRia.Droid.Application.Views
{
    /// <summary>
    /// The launcher: shows version and progress while SplashScreenViewModel.Load runs on a worker
    /// thread (it waits on dialogs), and closes once Load has shown the next screen.
    /// </summary>
    [Activity]
    public class SplashScreenView : DortaRiaActivity<ISplashScreenViewModel>
    {
        // No work context exists before Load has run.
        protected override bool KillActivityWhenWorkContextNotInitialized => false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SplashScreenLayout);

            ViewModel.ConfigureSettingsPathAction = ConfigureSettingsPath;
            ConfigureSettingsPath();
            Task.Run(() =>
            {
                ViewModel.Load();
                RunOnUiThread(Finish);
            });
        }

        /// <summary>
        /// The app and the PPCC service share one folder: the PPCC settings, the database and the
        /// app's files are kept in the app's external files folder.
        /// </summary>
        private void ConfigureSettingsPath()
        {
            Config.SettingsPathDefault = ApplicationContext.GetExternalFilesDir(null).AbsolutePath;
            Log.Trace("SettingsPath " + Config.SettingsPathDefault);
        }
    }
}
