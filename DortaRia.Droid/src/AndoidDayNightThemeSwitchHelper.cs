/*
 * Applies a day or night theme choice on Android. It writes the chosen mode into the work
 * context's settings and reapplies the app theme on the top activity. It then either drives the
 * system UiModeManager or sends package-scoped broadcasts, depending on the OS level. From API 26,
 * Day and Night are forced directly by pairing car mode with the night-mode flag, while below 26
 * every mode is expressed only through broadcasts. ToggleDayNightMode relies on the same pairing,
 * reading car mode back as the current night state.
 */
using Android.App;
using Android.Content;
using Android.OS;
using DortaRia.Core;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Droid.ViewHelpers.Themes;
using DortaRia.Mobile.Ppcc.Droid.Helpers;

namespace DortaRia.Droid
{
    public class AndoidDayNightThemeSwitchHelper : IDayNightThemeSwitchHelper
    {
        public void SwitchTheme(ThemeMode theme)
        {
            // The mode is written to the settings for every mode and OS level, before any of the
            // branches below run.
            UI.Resolve<IWorkContext>().DB.svz.DayNightTheme = theme;

            var uiManager = (UiModeManager)Application.Context.GetSystemService(Context.UiModeService);

            ThemeUtils.ChangeDortaRiaTheme(AndroidUI.GetTopActivity());

            // API level 26 is Android O, matching the "Android version >= O" log text.
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                switch (theme)
                {
                    case ThemeMode.Day:

                        // Day is represented as car mode off plus night mode No;
                        // ToggleDayNightMode treats car mode as the night flag, so these two
                        // settings must stay paired.
                        uiManager.DisableCarMode(0);
                        uiManager.NightMode = UiNightMode.No;
                        Log.Event("Day Mode Enabled (Forced Change)");

                        break;

                    case ThemeMode.Night:

                        // Night is car mode on plus night mode Yes, the pairing that
                        // ToggleDayNightMode reads back.
                        uiManager.EnableCarMode(0);
                        uiManager.NightMode = UiNightMode.Yes;
                        Log.Event("Night Mode Enabled (Forced Change)");

                        break;

                    case ThemeMode.ClockBased:
                        // On this branch no "lightsensorunset" broadcast is sent for Day, Night or
                        // ClockBased; only the pre-O branch sends it.
                        ThemeUtils.SwitchToClockBasedMode();
                        Log.Event("Clock - Based, Android version >= O");

                        break;

                    case ThemeMode.LightSensor:
                        // The light-sensor mode is announced with the same broadcast on both OS
                        // branches.
                        AndroidUI.GetTopActivity().SendBroadcast(IntentHelper.CreateWithPackage("lightsensorset"));

                        break;
                }
            }
            else
            {
                // Below API 26 the UiModeManager is not touched; each non-sensor mode sends its
                // own theme action followed by "lightsensorunset".
                switch (theme)
                {
                    case ThemeMode.ClockBased:

                        AndroidUI.GetTopActivity().SendBroadcast(IntentHelper.CreateWithPackage("themecheck"));
                        AndroidUI.GetTopActivity().SendBroadcast(IntentHelper.CreateWithPackage("lightsensorunset"));
                        Log.Event("Clock - Based, Android version < O");
                        break;

                    case ThemeMode.Day:

                        AndroidUI.GetTopActivity().SendBroadcast(IntentHelper.CreateWithPackage("themesunrise"));
                        AndroidUI.GetTopActivity().SendBroadcast(IntentHelper.CreateWithPackage("lightsensorunset"));
                        Log.Event("Day Mode Enabled (Forced Change)");
                        break;

                    case ThemeMode.Night:

                        AndroidUI.GetTopActivity().SendBroadcast(IntentHelper.CreateWithPackage("themesunset"));
                        AndroidUI.GetTopActivity().SendBroadcast(IntentHelper.CreateWithPackage("lightsensorunset"));
                        Log.Event("Night Mode Enabled (Forced Change)");
                        break;

                    case ThemeMode.LightSensor:
                        AndroidUI.GetTopActivity().SendBroadcast(IntentHelper.CreateWithPackage("lightsensorset"));
                        break;
                }
            }
        }

        /// <summary>
        /// Flips between the two forced states: if the UI is in car mode it switches to day,
        /// otherwise to night. Unlike SwitchTheme, it does not update the stored DayNightTheme
        /// setting and has no OS-level check.
        /// </summary>
        public void ToggleDayNightMode()
        {
            var activity = AndroidUI.GetTopActivity();
            ThemeUtils.ChangeDortaRiaTheme(activity);

            var uiManager = (UiModeManager)activity.GetSystemService(Context.UiModeService);
            // Car mode is the only state inspected, so any other mode type, such as normal or
            // television, is treated as day and switches to night.
            if (uiManager.CurrentModeType == Android.Content.Res.UiMode.TypeCar)
            {
                uiManager.DisableCarMode(0);
                uiManager.NightMode = UiNightMode.No;
                Log.Event("Day Mode Enabled");
            }
            else
            {
                uiManager.EnableCarMode(0);
                uiManager.NightMode = UiNightMode.Yes;
                Log.Event("Night Mode Enabled");
            }
        }
    }
}
