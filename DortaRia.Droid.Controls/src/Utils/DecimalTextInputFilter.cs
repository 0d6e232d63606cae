/*
 * An input filter that accepts an edit only if the full resulting text matches a number pattern
 * built from the decimal-place and integer-digit limits. When no integer limit is given, it uses
 * 7.
 */
using Android.Text;
using Java.Lang;
using Java.Util.Regex;

namespace DortaRia.Droid.Controls.Utils
{
    public class DecimalTextInputFilter : Java.Lang.Object, IInputFilter
    {
        public const int DefaultMaxLengthBeforeDecimalPlaces = 7;

        private readonly Pattern _pattern;

        public DecimalTextInputFilter(int maxDecimalPlaces, int? maxLengthBeforeDecimalPlaces = default(int?))
        {
            _pattern = Pattern.Compile(EditTextRegexPatterns.GetNumberRegex(maxDecimalPlaces, maxLengthBeforeDecimalPlaces ?? DefaultMaxLengthBeforeDecimalPlaces));
        }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // The edit is applied by splicing the source range into the current text in place of
            // the replaced range; for example, inserting "5" at index 3 of "12." gives "12.5".
            var newVal = dest.SubSequence(0, dstart) + source.SubSequence(start, end) + dest.SubSequence(dend, dest.Length());
            var matcher = _pattern.Matcher(newVal);

            if (matcher.Matches())
            {
                // Returning null keeps the edit as typed, while returning an empty string drops
                // it.
                return null;
            }

            return new String(string.Empty);
        }
    }
}
