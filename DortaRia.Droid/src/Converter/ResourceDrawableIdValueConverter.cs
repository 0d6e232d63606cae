/*
 * Looks up a drawable resource id by name in the app's package; a name with no matching drawable
 * gives 0, as Android's GetIdentifier does.
 */
using System;
using Android.App;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class ResourceDrawableIdValueConverter : MvxValueConverter<string, int>
	{
		protected override int Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var context = Application.Context;
			return context.Resources.GetIdentifier(value, "drawable", context.PackageName);
		}
	}
}
