using System;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	/// <summary>
	/// Passes a number field's text back to its decimal as typed, but an emptied field as 0, as
	/// the EditableDataField does; the empty text alone cannot be written to the decimal.
	/// </summary>
	public class EmptyTextToZeroValueConverter : MvxValueConverter
	{
		// The decimal is shown as it is (the untyped base converter gives no value).
		public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return string.IsNullOrEmpty(value as string) ? 0m : value;
		}
	}
}
