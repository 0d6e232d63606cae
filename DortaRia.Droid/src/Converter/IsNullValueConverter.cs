/*
 * Binding converter that turns any bound value into a boolean: true exactly when the value is
 * null, false for every other value of any type.
 */
using System;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class IsNullValueConverter : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value == null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
