/*
 * Returns one of three resource ids chosen by the sign of an integer, without loading it, so the
 * binding target receives the raw id.
 */
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.IoC;

namespace DortaRia.Droid.Converter
{
    [MvxUnconventional]
    public class TripleStateToResourceValueConverter : MvxValueConverter<int, int>
    {
        private readonly int _negativeDrawableResourceId;
        private readonly int _neutralDrawableResourceId;
        private readonly int _positiveDrawableResourceId;

        public TripleStateToResourceValueConverter(int posDrawableResourceId, int neutralDrawableResourceId, int negDrawableResourceId)
        {
            _positiveDrawableResourceId = posDrawableResourceId;
            _neutralDrawableResourceId = neutralDrawableResourceId;
            _negativeDrawableResourceId = negDrawableResourceId;
        }

        protected override int Convert(int value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Example: 7 returns the positive id, -1 the negative id and 0 the neutral id. Unlike
            // the drawable variant, an id of 0 or below is returned unchanged.
            return value > 0 ? _positiveDrawableResourceId : value < 0 ? _negativeDrawableResourceId : _neutralDrawableResourceId;
        }
    }
}
