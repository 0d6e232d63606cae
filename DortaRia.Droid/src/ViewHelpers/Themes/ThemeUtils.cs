/*
 * Applies the selected color theme to activities and runs clock-based day and night switching from
 * sunrise and sunset times. Activities set their theme from the work context at creation, and
 * ChangeDortaRiaTheme restarts an activity so that happens again. SwitchToClockBasedMode reads the
 * configured day-night mode and a position, then computes sun times. It enters car mode with night
 * mode for night, or leaves it for day, and sets alarms that broadcast sunrise and sunset intents.
 * It caches the application context and AlarmManager in static fields that CancelAlarms relies on,
 * so CancelAlarms needs an earlier call to set them.
 */
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using System;
using DortaRia.Core;
using DortaRia.Core.DB.StatusDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Utils;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Droid.Helpers;
using Application = Android.App.Application;
using LayoutDirection = Android.Views.LayoutDirection;
using Resource = _Microsoft.Android.Resource.Designer.Resource;
using DortaRia.Core.ViewModels;
using Java.Util;
using static DortaRia.Core.DB.GPSDB;

namespace DortaRia.Droid.ViewHelpers.Themes
{
    public class ThemeUtils
    {
        #region Members

        /// <summary>
        /// Cached on the first SwitchToClockBasedMode call that finds a context, then reused by
        /// CancelAlarms; both stay null until then.
        /// </summary>
        private static Android.App.AlarmManager _am = null;
        private static Android.Content.Context _ctx = null;

        #endregion Members

        #region Public Methods

        public static void ChangeDortaRiaTheme(Android.App.Activity activity)
        {
            // Finishing the activity and starting a fresh instance of the same class makes it go
            // through creation again, where OnActivityCreateSetTheme applies the current theme.
            activity.Finish();
            activity.StartActivity(new Android.Content.Intent(activity, activity.Class));
        }

        public static void OnActivityCreateSetTheme(Android.App.Activity activity, IWorkContext wc)
        {
            // Android expects SetTheme to be called before the activity's views are inflated, so
            // this call belongs early in creation.
            activity.SetTheme(GetThemeResource(wc));
        }

        public static void SwitchToClockBasedMode()
        {
            // If no application context exists yet, nothing is scheduled and the method returns.
            if (_ctx == null)
                if (Application.Context == null)
                {
                    _ctx = null;
                    return;
                }
                else
                    _ctx = Application.Context;

            ThemeMode currentThemeMode;
            var ctx = _ctx;

            Android.App.UiModeManager manager = (Android.App.UiModeManager)ctx.GetSystemService(Android.Content.Context.UiModeService);

            if (_am == null)
                _am = (Android.App.AlarmManager)ctx.GetSystemService(Android.Content.Context.AlarmService);

            try
            {
                // If the setting can't be read, the mode counts as Normal and clock-based
                // switching goes ahead.
                currentThemeMode = UI.Resolve<IWorkContext>().DB.svz.DayNightTheme;
            }
            catch (Exception) { currentThemeMode = ThemeMode.Normal; }

            // Any mode other than Normal removes pending sunrise and sunset alarms and leaves the
            // current UI mode unchanged.
            if (currentThemeMode != ThemeMode.Normal)
            {
                CancelAlarms();
                return;
            }

            DateTime currentTime = DateTime.Now;
            GPSInfo geoInfo;

            try
            {
                geoInfo = UI.Resolve<IWorkContext>().DB.gpsDB.ActualGeoInfo;
            }
            catch (NullReferenceException) { /* No known position */ geoInfo = null; }
            catch (Exception)  { geoInfo = null; }

            // Without a current fix, the last coordinates stored in the configuration are used.
            if (geoInfo == null)
            {
                // Set up with last known position
                geoInfo = new GPSInfo();
                geoInfo.Latitude = (decimal)Config.ChangeableSettings.LastKnownLatitude;
                geoInfo.Longitude = (decimal)Config.ChangeableSettings.LastKnownLongitude;
            }

            // A position of exactly 0,0 counts as unknown. A theme-check broadcast is scheduled
            // about two minutes out through CalculateAlarmTime, and the settings screen shows a
            // waiting message.
            if (geoInfo.Latitude == 0 && geoInfo.Longitude == 0)
            {
                Android.Content.Intent geoCheckIntent = IntentHelper.CreateWithPackage("themecheck");
                Android.App.PendingIntent pendingGeoCheckIntent = Android.App.PendingIntent.GetBroadcast(_ctx, 0, geoCheckIntent, Build.VERSION.SdkInt >= BuildVersionCodes.M ? Android.App.PendingIntentFlags.Immutable | Android.App.PendingIntentFlags.UpdateCurrent : Android.App.PendingIntentFlags.UpdateCurrent);
                _am.Set(Android.App.AlarmType.Rtc, CalculateAlarmTime(DateTime.Now.AddSeconds(120)), pendingGeoCheckIntent);
                SettingsViewModel.SetSunriseAndSundown("Waiting for", "GPS coordinates...", "");
                return;
            }

            // GetOffset returns the zone offset in milliseconds for the current instant, daylight
            // saving included. Integer division keeps whole hours: 7,200,000 ms gives 2, and
            // 19,800,000 ms (5.5 h) gives 5.
            int offset = Java.Util.TimeZone.Default.GetOffset(Calendar.Instance.Time.Time);
            int timeZone = offset / 3600000;

            SolarInfo sunData = SolarInfo.Calculate((double)geoInfo.Latitude, (double)geoInfo.Longitude, timeZone, currentTime);

            DateTime sunrise = sunData.Sunrise;
            DateTime sunset = sunData.Sunset;
            bool isSunrise = sunData.IsSunrise;
            bool isSunset = sunData.IsSunset;

            // Sun times are shown as day.month.year hours:minutes:seconds. The offset reads
            // "+2:00" for 7,200,000 ms, "-5:00" for -18,000,000 ms and "0:00" for zero.
            SettingsViewModel.SetSunriseAndSundown(sunrise.ToString("dd.MM.yyyy HH:mm:ss"), sunset.ToString("dd.MM.yyyy HH:mm:ss"), offset > 0 ? "+" + (offset / (3600000)) + ":00" : (offset / (3600000)) + ":00");

            // Car mode is what this code treats as night mode, matching the check in
            // LightSensorListener.
            bool currentlyInNightMode = manager.CurrentModeType == UiMode.TypeCar;

            // Day applies when IsSunrise is false, or when IsSunset is true and the current time
            // lies strictly between sunrise and sunset; every other case is night. The manager is
            // changed only when its mode differs from the target.
            if (!isSunrise || (isSunset && (currentTime > sunrise && currentTime < sunset)))
            {
                if (currentlyInNightMode) // Day mode should be ON
                {
                    manager.DisableCarMode(Android.App.DisableCarModeFlags.None);
                    manager.NightMode = Android.App.UiNightMode.No;
                }
            }
            else
            {
                if (!currentlyInNightMode) // Night mode should be ON
                {
                    manager.EnableCarMode(Android.App.EnableCarModeFlags.None);
                    manager.NightMode = Android.App.UiNightMode.Yes;
                }
            }

            // Old alarms are removed before new ones are set, so an outdated sunrise or sunset
            // time doesn't fire.
            CancelAlarms();

            // Only events still ahead of the current time get an alarm; after sunset neither alarm
            // is set here.
            if (isSunrise && currentTime < sunrise)
            {
                Android.Content.Intent sunriseIntent = IntentHelper.CreateWithPackage("themesunrise");
                Android.App.PendingIntent pendingSunriseIntent = Android.App.PendingIntent.GetBroadcast(_ctx, 0, sunriseIntent, Build.VERSION.SdkInt >= BuildVersionCodes.M ? Android.App.PendingIntentFlags.Immutable | Android.App.PendingIntentFlags.UpdateCurrent : Android.App.PendingIntentFlags.UpdateCurrent);
                _am.Set(Android.App.AlarmType.Rtc, CalculateAlarmTime(sunrise), pendingSunriseIntent);
            }

            if (isSunset && currentTime < sunset)
            {
                Android.Content.Intent sunsetIntent = IntentHelper.CreateWithPackage("themesunset");
                Android.App.PendingIntent pendingSunsetIntent = Android.App.PendingIntent.GetBroadcast(_ctx, 0, sunsetIntent, Build.VERSION.SdkInt >= BuildVersionCodes.M ? Android.App.PendingIntentFlags.Immutable | Android.App.PendingIntentFlags.UpdateCurrent : Android.App.PendingIntentFlags.UpdateCurrent);
                _am.Set(Android.App.AlarmType.Rtc, CalculateAlarmTime(sunset), pendingSunsetIntent);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds PendingIntents with the same request code, intents and flags used when
        /// scheduling, so AlarmManager.Cancel matches and removes them. Needs _ctx and _am to be
        /// set already.
        /// </summary>
        private static void CancelAlarms()
        {
            Android.Content.Intent dayIntent = IntentHelper.CreateWithPackage("themesunrise");
            Android.App.PendingIntent pendingDayIntent = Android.App.PendingIntent.GetBroadcast(_ctx, 0, dayIntent, Build.VERSION.SdkInt >= BuildVersionCodes.M ? Android.App.PendingIntentFlags.Immutable | Android.App.PendingIntentFlags.UpdateCurrent : Android.App.PendingIntentFlags.UpdateCurrent);
            Android.Content.Intent nightIntent = IntentHelper.CreateWithPackage("themesunset");
            Android.App.PendingIntent pendingNightIntent = Android.App.PendingIntent.GetBroadcast(_ctx, 0, nightIntent, Build.VERSION.SdkInt >= BuildVersionCodes.M ? Android.App.PendingIntentFlags.Immutable | Android.App.PendingIntentFlags.UpdateCurrent : Android.App.PendingIntentFlags.UpdateCurrent);
            _am.Cancel(pendingDayIntent);
            _am.Cancel(pendingNightIntent);
        }

        /// <summary>
        /// Keeps today's date and the current seconds and milliseconds, replacing only hour and
        /// minute. For example, at 14:03:27 a sunset of 19:45:10 gives today at 19:45:27, as epoch
        /// milliseconds for an RTC alarm.
        /// </summary>
        private static long CalculateAlarmTime(DateTime localAlarmDate)
        {
            Calendar calendar = new Java.Util.GregorianCalendar();
            calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
            calendar.Set(CalendarField.HourOfDay, localAlarmDate.Hour);
            calendar.Set(CalendarField.Minute, localAlarmDate.Minute);
            return calendar.TimeInMillis;
        }

        public static int GetThemeResource(IWorkContext wc)
        {
            switch (wc.CurrentTheme)
            {
                // Unknown values fall back to BlueTheme through default, and DarkBlue maps to the
                // same style.
                default:
                case ColorTheme.Blue: return Resource.Style.BlueTheme;
                case ColorTheme.DortaRia: return Resource.Style.DortaRiaTheme;
                case ColorTheme.Green: return Resource.Style.GreenTheme;
                case ColorTheme.TealGreen: return Resource.Style.TealGreenTheme;
                case ColorTheme.TealBlue: return Resource.Style.TealBlueTheme;
                case ColorTheme.DarkBlue: return Resource.Style.BlueTheme;
                case ColorTheme.PurpleViolet: return Resource.Style.VioletTheme;
                case ColorTheme.PinkRed: return Resource.Style.PinkTheme;
                case ColorTheme.Red: return Resource.Style.RedTheme;
                case ColorTheme.BrownBeige: return Resource.Style.BrownTheme;
                case ColorTheme.OrangeYellow: return Resource.Style.OrangeTheme;
                case ColorTheme.Yellow: return Resource.Style.YellowTheme;
                case ColorTheme.Dark: return Resource.Style.DarkTheme;
                case ColorTheme.Frozen: return Resource.Style.FrozenTheme;
                case ColorTheme.Silence: return Resource.Style.SilenceTheme;
                case ColorTheme.LastSummerDay: return Resource.Style.LastSummerDayTheme;
                case ColorTheme.Sunny: return Resource.Style.SunnyTheme;
                case ColorTheme.Citrus: return Resource.Style.CitrusTheme;
                case ColorTheme.Bee: return Resource.Style.BeeTheme;
                case ColorTheme.Parrot: return Resource.Style.ParrotTheme;
                case ColorTheme.Meadow: return Resource.Style.MeadowTheme;
                case ColorTheme.Neon: return Resource.Style.NeonTheme;
                case ColorTheme.Peach: return Resource.Style.PeachTheme;
                case ColorTheme.Halloween: return Resource.Style.HalloweenTheme;
                case ColorTheme.Pelbenex: return Resource.Style.PelbenexTheme;
            }
        }

        #endregion Private Methods
    }
}
