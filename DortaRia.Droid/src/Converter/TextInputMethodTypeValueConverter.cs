/*
 * Translates a data field's input method type into the Android IME action for the soft keyboard's
 * action key; Search, Previous, Next, Done and Go map one to one.
 */
using Android.Views.InputMethods;
using MvvmCross.Converters;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;

namespace DortaRia.Droid.Converter
{
	public class TextInputMethodTypeValueConverter : MvxValueConverter
	{
		public override object Convert(
			object value, System.Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			switch ((DataFieldInputMethodType)value)
			{
				case DataFieldInputMethodType.Search:
					return ImeAction.Search;

				case DataFieldInputMethodType.Previous:
					return ImeAction.Previous;

				case DataFieldInputMethodType.Next:
					return ImeAction.Next;

				case DataFieldInputMethodType.Done:
					return ImeAction.Done;
				case DataFieldInputMethodType.Go:
					return ImeAction.Go;

				// None and any unlisted value give ImeAction.Unspecified, so no particular action
				// is requested for the key.
				case DataFieldInputMethodType.None:
				default:
					return ImeAction.Unspecified;
			}
		}
	}
}
