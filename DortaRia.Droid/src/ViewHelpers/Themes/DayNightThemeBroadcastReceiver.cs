/*
 * Applies the day or night UI mode on receiving one of three custom actions: sunrise turns car
 * mode and night mode off, sunset turns both on, and a check hands the decision to ThemeUtils'
 * clock-based mode. Other actions are ignored.
 */
using System;
using Android.App;
using Android.Content;
using DortaRia.Core;

namespace DortaRia.Droid.ViewHelpers.Themes
{
    [BroadcastReceiver(Exported = true)]
    public class DayNightThemeBroadcastReceiver : BroadcastReceiver
    {
        public const string ACTION_THEME_CHECK = "themecheck";
        public const string ACTION_THEME_SUNRISE = "themesunrise";
        public const string ACTION_THEME_SUNSET = "themesunset";

        /// <summary>
        /// The application context is cached statically on the first broadcast; if getting it
        /// throws NullReferenceException, that broadcast is dropped and the next one tries again.
        /// </summary>
        private static Context _ctx;

        public override void OnReceive(Context context, Intent intent)
        {
            if (_ctx == null)
            {
                try
                {
                    _ctx = Application.Context;
                }
                catch (NullReferenceException)
                {
                    _ctx = null;
                    return;
                }
            }

            var mgr = (UiModeManager)_ctx.GetSystemService(Context.UiModeService);
            switch (intent.Action)
            {
                case ACTION_THEME_SUNRISE:
                    mgr.DisableCarMode(0);
                    mgr.NightMode = UiNightMode.No;
                    break;
                case ACTION_THEME_SUNSET:
                    mgr.EnableCarMode(0);
                    mgr.NightMode = UiNightMode.Yes;
                    break;
                case ACTION_THEME_CHECK:
                    ThemeUtils.SwitchToClockBasedMode();
                    break;
            }
        }
    }
}
