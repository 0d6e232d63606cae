/*
 * Formats the time of day with ToShortTimeString, which follows the current culture rather than
 * the culture argument.
 */
using System;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class ShortTimeStringValueConverter : MvxValueConverter<DateTime, string>
	{
		protected override string Convert(DateTime value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value.ToShortTimeString();
		}
	}
}
