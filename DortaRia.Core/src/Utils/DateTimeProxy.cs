/*
 * Supplies the current local time by converting UtcNow into a local time zone that is looked up
 * once, when the type is first initialized.
 */
namespace DortaRia.Core.Utils
{
    public static class DateTimeProxy
    {
        public static System.DateTime Now
        {
            get
            {
                return System.TimeZoneInfo.ConvertTime(System.DateTime.UtcNow, System.TimeZoneInfo.Utc, LocalTimeZone);
            }
        }

        private static readonly System.TimeZoneInfo LocalTimeZone = System.TimeZoneInfo.FindSystemTimeZoneById(System.TimeZoneInfo.Local.Id);
    }
}
