/*
 * Checks the day/night theme right away, then schedules the same check daily through an inexact
 * repeating wall-clock alarm starting at 01:00 tomorrow, local time; called at 14:30, the first
 * alarm is due at 01:00 the next morning.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using DortaRia.Mobile.Ppcc.Droid.Helpers;

namespace DortaRia.Droid.ViewHelpers.Themes
{
    public static class DayNightThemeSwitch
    {
        public static void ActivateAutomaticThemeSwitch(Context context)
        {
            var changeIntent = IntentHelper.CreateWithPackage(DayNightThemeBroadcastReceiver.ACTION_THEME_CHECK);
            context.SendBroadcast(changeIntent);

            var intent = IntentHelper.CreateWithPackage(DayNightThemeBroadcastReceiver.ACTION_THEME_CHECK);
            // Request code 0 with UpdateCurrent yields a matching pending intent on repeat calls,
            // so the alarm is replaced, not duplicated; Immutable is only added from API 23.
            var pendingIntent = PendingIntent.GetBroadcast(context, 0, intent,
                (int)Build.VERSION.SdkInt >= 23 ?
                    PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent
                    : PendingIntentFlags.UpdateCurrent);

            var startDt = DateTime.Now.AddDays(1);
            var startTime = new DateTime(startDt.Year, startDt.Month, startDt.Day, 1, 0, 0);

            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            // Start at 0100 and reactivate each day
            alarmManager.SetInexactRepeating(
                AlarmType.Rtc, new DateTimeOffset(startTime).ToUnixTimeMilliseconds(), AlarmManager.IntervalDay, pendingIntent);
        }
    }
}
