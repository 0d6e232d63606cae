using System;

namespace DortaRia.Droid.Controls.Utils
{
    /// <summary>
    /// Patterns either separator, ',' or '.', may match. A trailing space followed by text is
    /// allowed, as for a unit.
    /// </summary>
    public static class EditTextRegexPatterns
    {
        // Decimal digits with decimal separator like 123, -123, 123., 123.45, 123.+ 
        public static readonly string DecimalDigits = "-?(\\d+)?(\\.|,)?(\\d+)?";

        public static readonly string DecimalDigitsWithUnitAndTitle = "(-?(\\d+)?(\\.|,)?(\\d+)?\\s.*)\\s\\-.*";

        // Decimal digits with decimal separator and max decimal places like -123.456
        public static readonly string DecimalDigitsWithMaxLength = "-?(\\d{{0,{0}}})?((\\.|,)(\\d{{0,{1}}})?)?(\\s.+)?";

        // Decimal digits with max length like -123
        public static readonly string IntegerWithMaxLength = "-?(\\d{{0,{0}}})?(\\s.+)?";
        
        /// <summary>
        /// Generate a formatted string for the input filter.
        /// </summary>
        /// <param name="maxDecimalPlaces">Max allowed decimal places</param>
        /// <param name="maxLengthBeforeDecimalPlaces">Positions allowed before the decimal place</param>
        /// <returns>Formatted regex string</returns>
        public static string GetNumberRegex(int maxDecimalPlaces, int maxLengthBeforeDecimalPlaces)
        {
            // A zero decimal-place count gives the integer-only pattern.
            return (maxDecimalPlaces != 0) ? string.Format(DecimalDigitsWithMaxLength, maxLengthBeforeDecimalPlaces, maxDecimalPlaces) : string.Format(IntegerWithMaxLength, maxLengthBeforeDecimalPlaces);
        }
    }
}
