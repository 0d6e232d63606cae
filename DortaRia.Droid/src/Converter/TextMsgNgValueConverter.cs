/*
 * Looks up a localized text by its resource key in the TextMsgNg resources, using the binding's
 * culture; a key with no entry gives null.
 */
using MvvmCross.Converters;
using Dortaria.TextMessage;

namespace DortaRia.Droid.Converter
{
    public class TextMsgNgValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return TextMsgNg.ResourceManager.GetString(value, culture);
        }
    }
}
