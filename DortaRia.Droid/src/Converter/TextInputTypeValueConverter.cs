/*
 * Translates a data field's value type into Android InputTypes flags for an edit field: signed
 * integers, signed decimals, hidden passwords, and text for everything else.
 */
using Android.Text;
using MvvmCross.Converters;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;

namespace DortaRia.Droid.Converter
{
	public class TextInputTypeValueConverter : MvxValueConverter
	{
		public override object Convert(
			object value, System.Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			switch ((DataFieldValueType)value)
			{
				case DataFieldValueType.Int:
					return InputTypes.ClassNumber | InputTypes.NumberFlagSigned;

				case DataFieldValueType.Dec:
					return (InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal);

				case DataFieldValueType.Password:
					return (InputTypes.ClassText | InputTypes.TextVariationPassword);

				// Every other value type gets a text field with the visible-password variation and
				// the no-suggestions flag, so the keyboard offers no completions.
				default:
					return (InputTypes.ClassText | InputTypes.TextVariationVisiblePassword | InputTypes.TextFlagNoSuggestions);
			}
		}
	}
}
