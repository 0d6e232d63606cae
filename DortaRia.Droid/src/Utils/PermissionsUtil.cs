/*
 * Wraps the AndroidX runtime-permission checks and requests. CheckPermissions and CheckAllGranted
 * give a yes or no answer. GetDeniedPermissions lists the permissions still missing, so only those
 * need to be requested.
 */
using System.Collections.Generic;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using OS = Android.OS;
using Context = Android.Content.Context;
using Permission = Android.Content.PM.Permission;

namespace DortaRia.Droid.Utils
{
    public static class PermissionsUtil
    {
        /// <summary>
        /// Below API level 23, permissions are granted at install, so it returns true without
        /// checking. Otherwise it stops at the first permission not granted. An empty list counts
        /// as granted.
        /// </summary>
        public static bool CheckPermissions(Context context, params string[] permissions)
        {
            if ((int)OS.Build.VERSION.SdkInt < 23)
            {
                return true;
            }

            foreach (var permission in permissions)
            {
                if (ContextCompat.CheckSelfPermission(context, permission) != (int)Permission.Granted)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike CheckPermissions, this checks on every API level. It returns the denied
        /// permissions in input order.
        /// </summary>
        public static string[] GetDeniedPermissions(Context context,params string[] permissions)
        {
            var deniedPermissions = new List<string>(permissions.Length);
                         
            foreach (var permission in permissions)
            {
                if (ContextCompat.CheckSelfPermission(context, permission) != (int)Permission.Granted)
                {
                    deniedPermissions.Add(permission);
                }
            }

            return deniedPermissions.ToArray();
        }

        /// <summary>
        /// The answer arrives later through the activity's permission result callback, tagged with
        /// requestCode.
        /// </summary>
        public static void RequestPermissions(Android.App.Activity activity, int requestCode, params string[] permissions)
        {
            ActivityCompat.RequestPermissions(activity, permissions, requestCode);
        }

        /// <summary>
        /// An empty result array counts as all granted.
        /// </summary>
        public static bool CheckAllGranted(Permission[] grantResults)
        {
            foreach (var result in grantResults)
            {
                if (result != Permission.Granted)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
