/*
 * Boolean binding converter that negates the bound value, so true is shown as false and false as
 * true.
 */
using System;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class NotValueConverter : MvxValueConverter<bool, bool>
	{
		protected override bool Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return !value;
		}
	}
}
