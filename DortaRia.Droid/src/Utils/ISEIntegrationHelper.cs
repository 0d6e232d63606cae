using Android.Content;
using Android.Content.PM;

namespace DortaRia.Droid.Utils
{
    /// <summary>
    /// Constants and a check used to talk to the eFleetSuite app through intents.
    /// </summary>
    public static class ISEIntegrationHelper
    {
        /// <summary>
        /// Package name used by CheckISEeFleetSuiteInstalled to find the app.
        /// </summary>
        public const string ISE_EFLEETSUITE_PACKAGE_NAME = "biz.iseinc.eFleetSuite";

        /// <summary>
        /// Actions sent to the other app to ask for sign-in, sign-out, status change or hours
        /// display.
        /// </summary>
        public const string INTENT_ACTION_ENSURE_USER_SIGNED_IN = "biz.iseinc.efleetsuite.ENSURE_USER_SIGNED_IN";
        public const string INTENT_ACTION_ENSURE_USER_SIGNED_OUT = "biz.iseinc.efleetsuite.ENSURE_USER_SIGNED_OUT";
        public const string INTENT_ACTION_DISPLAY_CHANGE_STATUS = "biz.iseinc.efleetsuite.DISPLAY_CHANGE_STATUS";
        public const string INTENT_ACTION_DISPLAY_DRIVER_HOURS = "biz.iseinc.efleetsuite.DISPLAY_DRIVER_HOURS";

        /// <summary>
        /// Result actions received back, each naming one sign-in, sign-out or status-change
        /// outcome.
        /// </summary>
        public const string INTENT_ACTION_SIGN_IN_FAILED_VEHICLE_MOTION = "biz.iseinc.efleetsuite.SIGN_IN_FAILED_VEHICLE_IN_MOTION";
        public const string INTENT_ACTION_SIGN_IN_FAILED_USER_CANCELLED = "biz.iseinc.efleetsuite.SIGN_IN_FAILED_USER_CANCELLED";
        public const string INTENT_ACTION_SIGN_IN_FAILED_MAX_DRIVERS = "biz.iseinc.efleetsuite.SIGN_IN_FAILED_NO_MORE_DRIVERS_ALLOWED";
        public const string INTENT_ACTION_SIGN_IN_FAILED_INVALID_ID = "biz.iseinc.efleetsuite.SIGN_IN_FAILED_INVALID_DRIVER_ID";

        public const string INTENT_ACTION_SIGN_OUT_FAILED_VEHICLE_MOTION = "biz.iseinc.efleetsuite.SIGN_OUT_FAILED_VEHICLE_IN_MOTION";
        public const string INTENT_ACTION_SIGN_OUT_FAILED_USER_CANCELLED = "biz.iseinc.efleetsuite.SIGN_OUT_FAILED_USER_CANCELLED";

        public const string INTENT_ACTION_CHANGE_STATUS_SUCCESSFUL = "biz.iseinc.efleetsuite.CHANGE_STATUS_SUCCESSFUL";
        public const string INTENT_ACTION_CHANGE_STATUS_CANCELLED = "biz.iseinc.efleetsuite.CHANGE_STATUS_CANCELLED";

        public const string INTENT_ACTION_CHANGE_STATUS_FAILED_DRIVER_NOT_SIGNED_IN = "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_DRIVER_NOT_SIGNED_IN";
        public const string INTENT_ACTION_CHANGE_STATUS_FAILED_VEHICLE_IN_MOTION = "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_VEHICLE_IN_MOTION";
        public const string INTENT_ACTION_CHANGE_STATUS_FAILED_DEVICE_IN_OBC_FAILURE = "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_DEVICE_IN_OBC_FAILURE";
        public const string INTENT_ACTION_CHANGE_STATUS_FAILED_PRIMARY_DRIVER_EXISTS = "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_PRIMARY_DRIVER_EXISTS";
        public const string INTENT_ACTION_CHANGE_STATUS_FAILED_INVALID_NEXT_DUTY_STATUS = "biz.iseinc.efleetsuite.CHANGE_STATUS_FAILED_INVALID_NEXT_DUTY_STATUS";

        /// <summary>
        /// Activity request codes that tell the login, logout and status-change results apart.
        /// </summary>
        public const int LOGIN_REQUEST = 1;
        public const int LOGOUT_REQUEST = 2;
        public const int CHANGE_STATUS_REQUEST = 3;

        /// <summary>
        /// Returns false only when the package is not found; other exceptions propagate.
        /// </summary>
        public static bool CheckISEeFleetSuiteInstalled()
        {
            try
            {
                Android.App.Application.Context.PackageManager.GetApplicationInfo(ISE_EFLEETSUITE_PACKAGE_NAME, 0);
                return true;
            }
            catch (PackageManager.NameNotFoundException)
            {
                return false;
            }
        }
    }
}
