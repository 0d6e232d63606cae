/*
 * Drives the login screen for an ILoginViewModel. When the configured eLog service type is
 * ISEeFleetSuite, it signs the chosen driver into that external eLog app before moving on.
 * OnCreate hands the view model two callbacks: OnDriverSignIn, which either starts the external
 * sign-in activity with request code 1 or goes straight to the next view model, and
 * doPostLoginBroadCast, which announces driver and vehicle in a broadcast. OnActivityResult
 * receives the sign-in outcome and then continues, retries with the stored _loginDriverNumber, or
 * continues anyway after the driver declines a retry. A broadcast receiver lets the main menu
 * close this screen.
 */
using System;
using Android.App;
using Android.App.Backup;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.ViewModels;
using DortaRia.Common.MobileLogging;
using DortaRia.Common.DB;
using DortaRia.Core;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using Color = Android.Graphics.Color;
using CoreResources = DortaRia.Core.Resource;
using DroidResources = DortaRia.Droid.Resource;
using static Android.Widget.TextView;
using Resource = DortaRia.Droid.Resource;
using DortaRia.Droid.Controls.AutoCompleteSpinner;
using System.Threading.Tasks;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Forms;
using DortaRia.Mobile.Ppcc.Droid.Extensions;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "DortaRia",
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class LoginView : DortaRiaActivity<ILoginViewModel>
    {
        /// <summary>
        /// Finishes this screen when the main menu broadcasts "dortaria.closelogin"; registered as
        /// not exported, so only this app's broadcasts reach it.
        /// </summary>
        FlexibleBroadcastReceiver _closeLoginReceiver = null;

        /// <summary>
        /// Number of the driver being signed in, kept so that a retry from OnActivityResult signs
        /// in the same driver again.
        /// </summary>
        string _loginDriverNumber;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                SetContentView(Resource.Layout.LoginLayout);
                SupportActionBar.Hide();

                SetActionsToControls();

                Log.Identify(AppInformation.GetUserIdentifier(), AppInformation.GetAppInfoDictionary());

                // Without a work context the screen finishes at once. The return also skips
                // registering the close receiver, which is why OnDestroy checks it for null.
                if (UI.TryResolve<IWorkContext>(out var wc) == false)
                {
                    Finish();
                    return;
                }
                CheckDayNightTheme(wc);

                ViewModel.eLogDriverSignIn = this.OnDriverSignIn;
                ViewModel.postLoginBroadCast = this.doPostLoginBroadCast;
            }
            catch (Exception e)
            {
                // Exceptions during setup are only written to the console, and the close receiver
                // below is still registered.
                System.Console.WriteLine(e);
            }

            _closeLoginReceiver = new FlexibleBroadcastReceiver((c, i) =>
            {
                Log.Trace("main menu opened - clearing login activity");
                Finish();
            });
            this.RegisterBroadcastReceiver(_closeLoginReceiver, new IntentFilter("dortaria.closelogin"), ReceiverFlags.NotExported);
        }
        /// <summary>
        /// Orientation and screen size changes are declared as handled by this activity, so Android
        /// calls this instead of recreating it. Inflating the layout again replaces every view, so
        /// focus is restored by view id and the editor handlers are attached again.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            int? focusedViewId = CurrentFocus?.Id; // Save current focus before recreating the layout

            SetContentView(Resource.Layout.LoginLayout);

            // Restore focus
            if (focusedViewId.HasValue)
            {
                var viewToFocus = FindViewById(focusedViewId.Value);
                if (viewToFocus != null)
                    viewToFocus.RequestFocus();
            }

            SetActionsToControls();
        }
        protected override void OnDestroy()
        {
            if (_closeLoginReceiver != null)
                UnregisterReceiver(_closeLoginReceiver);

            ViewModel.eLogDriverSignIn = null;
            base.OnDestroy();
        }


        /// <summary>
        /// Attaches IME action handlers to the current views. It must run after each SetContentView
        /// because the handlers belong to the view instances that the layout creates.
        /// </summary>
        void SetActionsToControls()
        {
            TextView password = FindViewById<TextView>(Resource.Id.tePassword);
            password.SetTypeface(Android.Graphics.Typeface.Default, Android.Graphics.TypefaceStyle.Normal);
            password.EditorAction += (sender, e) =>
            {
                switch (e.ActionId)
                {
                    case Android.Views.InputMethods.ImeAction.Done:
                        ViewModel.LoginCommand.Execute();
                        break;
                }
            };

            AutoCompleteSpinner driverList = FindViewById<AutoCompleteSpinner>(Resource.Id.spDriverNames);
            ((TextView)driverList).EditorAction += (sender, e) =>
            {
                switch (e.ActionId)
                {
                    case Android.Views.InputMethods.ImeAction.Next:
                        // Next on the driver field moves to the password field only when the typed
                        // text matches. An exact match keeps the selection as it is, and a perfect
                        // match first lets the view model pick the first driver. With neither
                        // match, nothing further is done here.
                        ViewModel.InspectDriverText(out var exactMatch, out var perfectMatch);
                        if (exactMatch)
                        {
                            password.RequestFocus();
                            break;
                        }
                        // word looks like misspelled ones.
                        // do auto correction
                        if (perfectMatch)
                        {
                            ViewModel.SetAutomaticallyFirstDriver();
                            password.RequestFocus();
                        }

                        break;
                }
            };
        }

        /// <summary>
        /// Sends an implicit broadcast with the driver name under "driverName" and the vehicle
        /// number under "routeNumber".
        /// </summary>
        private void doPostLoginBroadCast(string driverName, string vehicleNo)
        {
            Intent i = new Intent("Post_DortaRia_Login_BroadCast");
            i.PutExtra("driverName", driverName);
            i.PutExtra("routeNumber", vehicleNo);
            SendBroadcast(i);
        }

        private void OnDriverSignIn()
        {
            bool success = false;
            // SelectedDriver must be a ComboBoxItem for this cast to succeed; its Number is what
            // the external app receives as userID.
            _loginDriverNumber = ((ComboBoxItem)ViewModel.SelectedDriver).Number;
            if (ViewModel.WorkContext.DB.svz.eLogServiceType == eLogServiceType.ISEeFleetSuite)
            {
                if (ISEIntegrationHelper.CheckISEeFleetSuiteInstalled())
                {
                    success = true;
                    ISEDriverSignIn(_loginDriverNumber);
                }
                else
                {
                    UI.RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "eFleetSuite application is not installed.", ToastLength.Long).Show();
                    });
                }
            }

            // success here only means the external sign-in was started, and in that case
            // navigation waits for OnActivityResult. In every other case, including a missing app,
            // the login moves on directly.
            if (success == false)
            {
                UI.ShowNextViewModel(ViewModel);
            }
        }

        private void ISEDriverSignIn(string driverNumber)
        {
            Intent i = new Intent("biz.iseinc.efleetsuite.ENSURE_USER_SIGNED_IN");
            i.PutExtra("userID", driverNumber);
            Log.Event("ISEDriverSignInStart", "DriverNumber", driverNumber);
            // Request code 1 ties the reply to the requestCode == 1 branch of OnActivityResult.
            this.StartActivityForResult(i, 1);
        }


        protected override void OnActivityResult(int requestCode, global::Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            Log.Event("ISEDriverSignInResult", "ResultCode", resultCode.ToString());
            bool success = false;

            // Success requires a returned intent, an Ok result and a userID extra. An Ok result
            // without userID, or no intent at all, counts as failure with a blank reason. A non-Ok
            // result maps the intent's action to a readable reason, for example a user
            // cancellation becomes "User Cancelled".
            if (requestCode == 1)
            {
                string reasonCode = "";
                if (data != null)
                {
                    if (resultCode == global::Android.App.Result.Ok)
                    {
                        if (data.HasExtra("userID"))
                        {
                            string userID = data.GetStringExtra("userID");
                            Log.Trace("User[" + userID + "] was signed in successfully.");
                            success = true;
                        }
                    }
                    else if (data.Action != null)
                    {
                        switch (data.Action)
                        {
                            case "biz.iseinc.efleetsuite.SIGN_IN_FAILED_VEHICLE_IN_MOTION":
                                reasonCode = "Vehicle in Motion";
                                break;
                            case "biz.iseinc.efleetsuite.SIGN_IN_FAILED_USER_CANCELLED":
                                reasonCode = "User Cancelled";
                                break;
                            case "biz.iseinc.efleetsuite.SIGN_IN_FAILED_NO_MORE_DRIVERS_ALLOWED":
                                reasonCode = "No More Drivers Allowed";
                                break;
                            case "biz.iseinc.efleetsuite.SIGN_IN_FAILED_INVALID_DRIVER_ID":
                                reasonCode = "Invalid Driver ID";
                                break;
                            default:
                                reasonCode = string.Format("Unknown reason({0})", data.Action);
                                break;
                        }
                        Log.Event("ISEDriverSignInResult", "FailureReason", reasonCode);
                    }
                }

                if (success == true)
                {
                    UI.ShowNextViewModel(ViewModel);
                }
                else
                {
                    // The retry question runs on a background task. Yes starts another sign-in for
                    // the stored driver, whose result comes back to this method again. No proceeds
                    // to the next view model, so a failed eLog sign-in does not block the login.
                    Task.Run(() =>
                    {
                        var dlg = UI.Resolve<IMessageBoxDialog>();
                        dlg.SetContent("eLog Sign-in Failed", $"Failure reason: {reasonCode}\n\nDo you want to retry?", MessageBoxButtons.YesNo);
                        if (dlg.ShowDialog() == DialogResult.Yes)
                        {
                            ISEDriverSignIn(_loginDriverNumber);
                        }
                        else
                        {
                            UI.ShowNextViewModel(ViewModel);
                        }
                        dlg.Dispose();
                    });
                }
            }
        }
    }
}
