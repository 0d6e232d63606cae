/*
 * Converts DateTime values into the local time zone, which is captured once when the type is
 * initialized. ValidateDateOffset normalizes any value through UTC. NewDateTimeFromAndroid builds
 * a local time from separate date and time parts.
 */
namespace DortaRia.Core.Utils
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Converts the dateTime via UTC into the local time zone.
        /// Returns the original value if the conversion fails.
        /// </summary>
        public static System.DateTime ValidateDateOffset(this System.DateTime dateTime)
        {
            var utcDate = dateTime.ToUniversalTime();
            try
            {
                // Unspecified values were treated as local by ToUniversalTime, so local and
                // unspecified inputs both come back as local time.
                return System.TimeZoneInfo.ConvertTime(utcDate, System.TimeZoneInfo.Utc, LocalTimeZone);
            }
            catch
            {
                return dateTime;
            }
        }

        private static readonly System.TimeZoneInfo LocalTimeZone = System.TimeZoneInfo.FindSystemTimeZoneById(System.TimeZoneInfo.Local.Id);

        public static System.DateTime NewDateTimeFromAndroid(int year, int month, int day, int hour, int minute, int second)
        {
            return NewDateTimeFromAndroid(year, month, day, hour, minute, second, 0);
        }

        public static System.DateTime NewDateTimeFromAndroid(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            // The offset is read at noon of the given date rather than at the given hour. So one
            // offset applies to the whole day, and ToLocalTime then applies the zone's real offset
            // at the resulting instant.
            var offsetAtTime = LocalTimeZone.GetUtcOffset(new System.DateTime(year, month, day, 12, 0, 0));
            var UtcDateTime = new System.DateTimeOffset(year, month, day, hour, minute, second, millisecond, offsetAtTime).UtcDateTime;
            return UtcDateTime.ToLocalTime();
        }
    }
}
