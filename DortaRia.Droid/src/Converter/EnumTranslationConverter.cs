/*
 * Shows an enum value as the text returned by the GetDisplayName extension, called with true.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using DortaRia.Core.Utils;

namespace DortaRia.Droid.Converter
{
    public class EnumTranslationConverter : MvxValueConverter<Enum, string>
    {
        protected override string Convert(Enum value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.GetDisplayName(true);
        }
    }
}
