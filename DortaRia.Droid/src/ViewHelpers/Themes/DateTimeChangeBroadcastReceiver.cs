/*
 * Turns system time, date and time-zone changes into a package-targeted theme-check broadcast, so
 * the day/night theme is re-evaluated against the new clock.
 */
using Android.App;
using Android.Content;
using DortaRia.Mobile.Ppcc.Droid.Helpers;

namespace DortaRia.Droid.ViewHelpers.Themes
{
    [BroadcastReceiver(Exported = true)]
    [IntentFilter(new[] { Intent.ActionTimeSet, Intent.ActionTimezoneChanged, Intent.ActionDateChanged })]
    public class DateTimeChangeBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            context.SendBroadcast(IntentHelper.CreateWithPackage(DayNightThemeBroadcastReceiver.ACTION_THEME_CHECK));
        }
    }
}
