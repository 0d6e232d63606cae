/*
 * Formats a decimal with at most a given number of decimal places, taken from a long binding
 * parameter.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
    public class FormatDecimalPlaceValueConverter : MvxValueConverter<decimal, String>
    {
        protected override String Convert(decimal value, Type targetType,
            object parameter, CultureInfo culture)
        {
            int decimalPlaces = 0;
            if (parameter is long)
            {
                decimalPlaces = System.Convert.ToInt32((long)parameter);
            }

            // With 3 places the pattern is "0.###", so 1.23456 gives "1.235" and 2.0 gives "2";
            // with no positive count, "0" rounds to a whole number.
            string format = decimalPlaces > 0 ? "0.".PadRight(decimalPlaces + 2, '#') : "0";

            return value.ToString(format);
        }
    }
}
