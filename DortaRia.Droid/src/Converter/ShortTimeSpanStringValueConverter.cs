/*
 * Formats a time span as hh:mm, or as dd.hh:mm when it has whole days; for example, 1 day 2 hours
 * 5 minutes gives 01.02:05.
 */
using System;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class ShortTimeSpanStringValueConverter : MvxValueConverter<TimeSpan, string>
	{
		protected override string Convert(TimeSpan value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var negativeTime = "";

			// Custom TimeSpan formats omit the sign, so negative spans get a "- " prefix: minus 90
			// minutes gives "- 01:30".
			if (value.Ticks < 0)
			{
				negativeTime = "- ";
			}

			if (value.Days != 0)
			{
				return $"{negativeTime}{value:dd\\.hh\\:mm}";
			}
			else
			{
				return $"{negativeTime}{value:hh\\:mm}";
			}
		}
	}
}
