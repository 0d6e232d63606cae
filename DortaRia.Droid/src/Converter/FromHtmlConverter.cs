/*
 * Turns a bound string into styled Android text by parsing it as HTML; the conversion works one
 * way only.
 */
using System;
using System.Text.RegularExpressions;
using Android.Text;
using AndroidX.Core.Text;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
    public class FromHtmlConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                // Null, empty and non-string values give an empty spannable rather than null.
                return new SpannableString(string.Empty);
            }

            // Text with no tag-like run has its line breaks turned into <br>, because HTML parsing
            // would fold them into spaces. "\r\n" is replaced first, so a Windows line break
            // becomes a single <br>.
            if (!Regex.IsMatch(text, "<[A-Za-z0-9].*>"))
            {
                text = text.Replace("\r\n", "<br>").Replace("\n", "<br>");
            }

            return HtmlCompat.FromHtml(text, HtmlCompat.FromHtmlModeLegacy);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
