/*
 * Binding converter that yields true when the bound value is not null, the inverse of the null
 * check in IsNullValueConverter, for values of any type.
 */
using System;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class NotNullValueConverter : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value != null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
