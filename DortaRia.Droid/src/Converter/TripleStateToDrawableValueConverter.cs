/*
 * Picks one of three drawable resource ids by the sign of an integer and loads that drawable. It
 * returns null when the chosen id is zero or negative.
 */
using System.Globalization;
using Android.App;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using MvvmCross.IoC;

namespace DortaRia.Droid.Converter
{
    [MvxUnconventional]
    public class TripleStateToDrawableValueConverter : MvxValueConverter<int, Drawable>
    {
        private readonly int _negativeDrawableResourceId;
        private readonly int _neutralDrawableResourceId;
        private readonly int _positiveDrawableResourceId;

        /// <summary>
        /// The argument order is positive, neutral, negative.
        /// </summary>
        public TripleStateToDrawableValueConverter(int posDrawableResourceId, int neutralDrawableResourceId, int negDrawableResourceId)
        {
            _positiveDrawableResourceId = posDrawableResourceId;
            _neutralDrawableResourceId = neutralDrawableResourceId;
            _negativeDrawableResourceId = negDrawableResourceId;
        }

        protected override Drawable Convert(int value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Only the sign matters: 5 and 1 both select the positive drawable, -3 selects the
            // negative one and 0 selects the neutral one.
            var resource = value > 0 ? _positiveDrawableResourceId : value < 0 ? _negativeDrawableResourceId : _neutralDrawableResourceId;
            // An id of 0 or below means no drawable, so a caller can pass 0 for a state that
            // should show nothing, and GetDrawable is then skipped.
            return resource <= 0 ? null : ContextCompat.GetDrawable(Application.Context, resource);
        }
    }
}
