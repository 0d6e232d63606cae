/*
 * Shows status text as a long toast and logs it, replacing any toast it showed before so that
 * messages do not queue up.
 */
using System;
using Android.App;
using Android.Widget;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.Base;
using DortaRia.Core.Forms;

namespace DortaRia.Droid
{
    public class AndroidStatusBarNotifier : IStatusBarNotify
    {
        private Toast _currentToast;

        public void SetStatusText(string text)
        {
            ShowStatus(text);
        }

        private void ShowStatus(string msg)
        {
            // Null or empty text is ignored entirely, without logging.
            if (string.IsNullOrEmpty(msg)) return;

            Log.Trace("Status Message: " + msg);
            // Toasts are created and cancelled on the UI thread; _currentToast is only touched
            // inside this lambda.
            UI.RunOnUiThread(() =>
            {
                // The handle check skips Cancel on a wrapper whose Java peer has already been
                // released.
                if(_currentToast != null && _currentToast.Handle != IntPtr.Zero)
                    _currentToast.Cancel();
                _currentToast = Toast.MakeText(Application.Context, msg, ToastLength.Long);
                _currentToast.Show();
            });
        }
    }
}
