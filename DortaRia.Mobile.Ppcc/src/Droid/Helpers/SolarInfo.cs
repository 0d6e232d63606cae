using System;

namespace DortaRia.Mobile.Ppcc.Droid.Helpers
{
	/// <summary>
	/// Sunrise and sunset of one day at a place, in the local time of the given zone (the standard
	/// sunrise equation, official zenith 90°50'). Near the poles the sun may not rise or not set
	/// that day: IsSunrise/IsSunset are then false and the matching time is the day's midnight.
	/// </summary>
	public class SolarInfo
	{
		private const double Zenith = 90.833;

		public DateTime Sunrise { get; private set; }
		public DateTime Sunset { get; private set; }
		public bool IsSunrise { get; private set; }
		public bool IsSunset { get; private set; }

		/// <param name="latitude">degrees, north positive</param>
		/// <param name="longitude">degrees, east positive</param>
		/// <param name="timeZone">offset of local time from UTC in hours</param>
		/// <param name="date">the local day</param>
		public static SolarInfo Calculate(double latitude, double longitude, int timeZone, DateTime date)
		{
			var info = new SolarInfo { Sunrise = date.Date, Sunset = date.Date };
			double? rise = LocalHour(latitude, longitude, timeZone, date.DayOfYear, true);
			double? set = LocalHour(latitude, longitude, timeZone, date.DayOfYear, false);
			if (rise.HasValue)
			{
				info.IsSunrise = true;
				info.Sunrise = date.Date.AddHours(rise.Value);
			}
			if (set.HasValue)
			{
				info.IsSunset = true;
				info.Sunset = date.Date.AddHours(set.Value);
			}
			return info;
		}

		/// <summary>The local hour (0-24) of sunrise or sunset, or null when it does not happen.</summary>
		private static double? LocalHour(double latitude, double longitude, int timeZone, int dayOfYear, bool rising)
		{
			double lngHour = longitude / 15;
			double t = dayOfYear + ((rising ? 6 : 18) - lngHour) / 24;

			// The sun's mean anomaly, true longitude and right ascension (in hours, in the quadrant of L).
			double m = 0.9856 * t - 3.289;
			double l = Normalize(m + 1.916 * Sin(m) + 0.020 * Sin(2 * m) + 282.634, 360);
			double ra = Normalize(Deg(Math.Atan(0.91764 * Math.Tan(Rad(l)))), 360);
			ra = (ra + Math.Floor(l / 90) * 90 - Math.Floor(ra / 90) * 90) / 15;

			double sinDec = 0.39782 * Sin(l);
			double cosDec = Math.Cos(Math.Asin(sinDec));
			double cosH = (Cos(Zenith) - sinDec * Sin(latitude)) / (cosDec * Cos(latitude));
			if (cosH > 1 || cosH < -1)
			{
				// Above 1 the sun stays below the horizon all day, below -1 it stays above.
				return null;
			}

			double h = (rising ? 360 - Deg(Math.Acos(cosH)) : Deg(Math.Acos(cosH))) / 15;
			double localMeanTime = h + ra - 0.06571 * t - 6.622;
			return Normalize(localMeanTime - lngHour + timeZone, 24);
		}

		private static double Normalize(double value, double range) => ((value % range) + range) % range;
		private static double Rad(double deg) => deg * Math.PI / 180;
		private static double Deg(double rad) => rad * 180 / Math.PI;
		private static double Sin(double deg) => Math.Sin(Rad(deg));
		private static double Cos(double deg) => Math.Cos(Rad(deg));
	}
}
