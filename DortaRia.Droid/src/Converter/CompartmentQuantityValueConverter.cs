/*
 * Shows a decimal quantity followed by the binding parameter as its unit, and reads a number back
 * from edited text using the first match of the shared decimal-digit pattern.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using System.Text.RegularExpressions;
using DortaRia.Droid.Controls.Utils;

namespace DortaRia.Droid.Converter
{
    public class CompartmentQuantityValueConverter : MvxValueConverter<Decimal, string>
    {
        protected override string Convert(decimal value, Type targetType, object parameter, CultureInfo culture)
        {
            // With 12.5 and the parameter "kg" this gives "12.5 kg"; a null parameter leaves a
            // trailing space.
            return $"{value} {parameter}";
        }

        protected override decimal ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            decimal result = 0;
            Match match = Regex.Match(value, EditTextRegexPatterns.DecimalDigits);
            if (match.Success)
            {
                // TryParse uses the current culture, and a failed parse or a missing match both
                // leave the result at 0.
                decimal.TryParse(match.Value, out result);
            }

            return result;
        }
    }
}
