/*
 * Binding converter that reports whether a value has content: false for null, an empty string or
 * an enumerable with no items, and true for everything else.
 */
using System;
using System.Collections;
using MvvmCross.Binding.Extensions;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class NotNullOrEmptyValueConverter : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return false;
			}

			if ((value is string) && ((string)value).Length == 0)
			{
				return false;
			}

			// Non-empty strings also reach this check because strings are enumerable, but their
			// character count is above zero, so they still give true.
			if ((value is IEnumerable) && ((IEnumerable)value).Count() == 0)
			{
				return false;
			}

			return true;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
