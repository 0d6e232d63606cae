/*
 * Drives the logout screen for an ILogoutViewModel, where logout time and mileage are edited
 * through dialogs opened on background tasks. The view model's eLogDriverSignOut event decides how
 * logout finishes. When the eLog service type is ISEeFleetSuite and that app is installed, the
 * driver is first switched to OffDuty in the external app with request code 3. OnActivityResult
 * then proceeds, retries, or opens the driver hours display after a warning and proceeds.
 * Otherwise ProceedLogout runs straight away on a background task.
 */
using System;

using Android.App;
using Android.Content;

using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;

using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Controls.AutoCompleteDateTime;
using DortaRia.Droid.Controls.AutoCompleteSpinner;
using DortaRia.Droid.ViewBaseClasses;

using DortaRia.Droid.Utils;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Forms;
using System.Threading.Tasks;
using DortaRia.Common.DB;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBEnum;
using Dortaria.TextMessage;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "LogoutView", Icon = "@drawable/AbLogoutIconsPadding")]
    public class LogoutView : DortaRiaActivity<ILogoutViewModel>
    {
        protected override void OnCreateWhenInitialized(Bundle save, IWorkContext workContext)
        {
            base.OnCreateWhenInitialized(save, workContext);
            SetContentView(Resource.Layout.LogoutLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_logout);

            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            // The time field gets a click handler only when the view model allows editing it; the
            // mileage field always gets one.
            if (ViewModel.LogoutTimeEditable)
            {
                FindViewById(Resource.Id.etlogouttime).Click += OnLogoutTimeClick;
            }

            FindViewById(Resource.Id.etlogoutmileage).Click += OnLogoutMileageClick;

            // Subscribed here and removed in OnDestroy, so the view model's event does not keep
            // calling into a destroyed activity.
            ViewModel.eLogDriverSignOut += OnDriverSignOut;
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            // Home disposes the view model, and every item is reported as handled.
            if (item.ItemId == global::Android.Resource.Id.Home)
                ViewModel.Dispose();

            return true;
        }

        protected override void OnDestroy()
        {
            ViewModel.eLogDriverSignOut -= OnDriverSignOut;
            base.OnDestroy();
        }

        void OnLogoutTimeClick(object sender, EventArgs e)
        {
            // The time picker is shown from a background task. It starts at the current
            // LogoutDateTime, and whatever ShowDialog returns is written back.
            Task.Run(() =>
            {
                var dlg = UI.Resolve<ITimePickerDialog>();
                dlg.SetTime(ViewModel.LogoutDateTime);
                ViewModel.LogoutDateTime = dlg.ShowDialog();
            });
        }

        void OnLogoutMileageClick(object sender, EventArgs e)
        {
            Task.Run(EditLogoutMileage);
        }

        void EditLogoutMileage()
        {
            // The current mileage is copied into a local so the dialog can edit it by ref. The
            // value after the dialog is passed to ChangeLogoutMileage whether or not it changed.
            decimal mileage = ViewModel.LogoutMileage;
            UI.ShowMileageDialog(ref mileage);
            ViewModel.ChangeLogoutMileage(mileage);
        }

        private void OnDriverSignOut()
        {
            // success only records that the status change activity was started, in which case
            // ProceedLogout waits for OnActivityResult. A different service type or a missing app
            // leads to logout at once.
            bool success = false;
            if (UI.Resolve<IWorkContext>().DB.svz.eLogServiceType == eLogServiceType.ISEeFleetSuite)
            {
                if (ISEIntegrationHelper.CheckISEeFleetSuiteInstalled())
                {
                    success = true;
                    ISEChangeStatus(ViewModel.DriverNumber, "OffDuty");
                }
                else
                {
                    UI.RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "eFleetSuite application is not installed.", ToastLength.Long).Show();
                    });
                }
            }

            if (success == false)
            {
                Task.Run(() =>
                {
                    ViewModel.ProceedLogout();
                });
            }
        }
        private void ISEDriverSignOut(string driverNumber)
        {
            Intent i = new Intent("biz.iseinc.efleetsuite.ENSURE_USER_SIGNED_OUT");
            i.PutExtra("userID", driverNumber);
            Log.Event("ISEDriverSignOutStart", "DriverNumber", driverNumber);
            StartActivityForResult(i, 2);
        }

        private void ISEChangeStatus(string driverNumber, string newStatus)
        {
            Intent i = new Intent("biz.iseinc.efleetsuite.DISPLAY_CHANGE_STATUS");
            i.PutExtra("userID", driverNumber);
            i.PutExtra("newStatus", newStatus);
            Log.Event("ISEChangeStatusStart", "DriverNumber", driverNumber);
            // Request code 3 is the code OnActivityResult checks for.
            StartActivityForResult(i, 3);
        }

        protected override void OnActivityResult(int requestCode, global::Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            bool success = false;
            if (requestCode == 3)
            {
                Log.Event("ISEChangeStatusResult", "ResultCode", resultCode.ToString());
                string reasonCode = "";
                // A missing intent or action counts as failure with a blank reason. Success needs
                // both an Ok result and the CHANGE_STATUS_SUCCESSFUL action. Any other action is
                // mapped to a reason, and unknown ones are shown as "Unknown reason(action)".
                if (data != null && data.Action != null)
                {
                    if (resultCode == global::Android.App.Result.Ok && data.Action == "biz.iseinc.efleetsuite.CHANGE_STATUS_SUCCESSFUL")
                    {
                        success = true;
                    }
                    else
                    {
                        switch (data.Action)
                        {
                            case "biz.iseinc.efleetsuite.CHANGE_STATUS_CANCELLED":
                                reasonCode = "User Cancelled";
                                break;
                            case "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_DRIVER_NOT_SIGNED_IN":
                                reasonCode = "Driver Not Signed In";
                                break;
                            case "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_VEHICLE_IN_MOTION":
                                reasonCode = "Vehicle in Motion";
                                break;
                            case "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_DEVICE_IN_OBC_FAILURE":
                                reasonCode = "Device in OBC Failure";
                                break;
                            case "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_PRIMARY_DRIVER_EXISTS":
                                reasonCode = "Primary Driver Exists";
                                break;
                            case "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_INVALID_NEXT_DUTY_STATUS":
                                reasonCode = "Invalid Next Duty Status";
                                break;
                            default:
                                reasonCode = string.Format("Unknown reason({0})", data.Action);
                                break;
                        }
                        Log.Event("ISEChangeStatusResult", "FailureReason", reasonCode);
                    }
                }

                if (success == true)
                {
                    Task.Run(() =>
                    {
                        ViewModel.ProceedLogout();
                    });
                }
                else
                {
                    // On failure the driver is asked to retry, and Yes starts the status change
                    // again, whose result returns to this method. No leads to a warning, and only
                    // when that warning returns OK does the screen open the driver hours display
                    // and continue the logout.
                    Task.Run(() =>
                    {
                        var retryCheck = false;
                        var dlg = UI.Resolve<IMessageBoxDialog>();
                        dlg.SetContent("eLog Sign-out Failed", $"Failure reason: {reasonCode}\n\nDo you want to retry?", MessageBoxButtons.YesNo);
                        if (dlg.ShowDialog() == DialogResult.Yes)
                        {
                            ISEChangeStatus(ViewModel.DriverNumber, "OffDuty");
                        }
                        else
                        {
                            retryCheck = true;
                        }
                        dlg.Dispose();
                        if (retryCheck == true)
                        {
                            var msgDlg = UI.Resolve<IMessageBoxDialog>();
                            // The warning text is a format string whose placeholder 0 is filled
                            // with a line break.
                            msgDlg.SetContent("Warning", string.Format(TextMsgNg.ISECancelSignOutWarningMsg, "\n"), MessageBoxButtons.OK);
                            if (msgDlg.ShowDialog() == DialogResult.OK)
                            {
                                Intent i = new Intent("biz.iseinc.efleetsuite.DISPLAY_DRIVER_HOURS");
                                // The driver hours display is started without waiting for a
                                // result, and ProceedLogout runs on its own task right after.
                                StartActivity(i);
                                Log.Event("ISEChangeStatusResult", "UserCancelled", retryCheck.ToString());
                                Task.Run(() =>
                                {
                                    ViewModel.ProceedLogout();
                                });
                            }
                            msgDlg.Dispose();
                        }
                    });
                }
                return;
            }
        }
    }
}
