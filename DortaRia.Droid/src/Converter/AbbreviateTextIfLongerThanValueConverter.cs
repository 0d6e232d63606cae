/*
 * Cuts a bound string down to a maximum length taken from the binding parameter, with no ellipsis
 * added; for example, "Hello world" with 5 gives "Hello".
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
    public class AbbreviateTextIfLongerThanValueConverter : MvxValueConverter<string, string>
    {
        protected override String Convert(String value, Type targetType, Object parameter, CultureInfo culture)
        {
            int maxAmount = 0;
            // Only a boxed long sets the limit, and a long outside the int range throws
            // OverflowException; any other parameter leaves the limit at 0, which returns the text
            // unchanged.
            if (parameter is long)
            {
                maxAmount = System.Convert.ToInt32((long)parameter);
            }

            if (maxAmount <= 0 || value == null || value.Length <= maxAmount)
            {
                return value;
            }

            return value.Substring(0, maxAmount);
        }
    }
}
