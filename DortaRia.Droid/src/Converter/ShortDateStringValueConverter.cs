/*
 * Formats a date for binding with ToShortDateString, which follows the current culture; the
 * culture argument passed in is not used.
 */
using System;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class ShortDateStringValueConverter : MvxValueConverter<DateTime, string>
	{
		protected override string Convert(DateTime value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value.ToShortDateString();
		}
	}
}
