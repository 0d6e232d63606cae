/*
 * Adds an explicit plus sign for positive values: 3.5 gives "+3.5", -2 keeps its own minus, 0 has
 * no sign and null gives an empty string.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace DortaRia.Droid.Converter
{
    public class DecimalToStringWithSignValueConverter : MvxValueConverter<decimal?, string>
    {
        protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }


            if (value > 0)
            {
                return $"+{value.ToString()}";
            }

            return value.ToString();
        }
    }
}
