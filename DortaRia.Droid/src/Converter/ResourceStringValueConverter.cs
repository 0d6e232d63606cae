/*
 * Resolves a string resource by name and returns its text. A name that matches no resource gives
 * id 0, and GetString then throws Resources.NotFoundException.
 */
using System;
using Android.App;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
	public class ResourceStringValueConverter : MvxValueConverter<string, string>
	{
		protected override string Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var context = Application.Context;
			var resourceId = context.Resources.GetIdentifier(value, "string", context.PackageName);
			return context.Resources.GetString(resourceId);
		}
	}
}
