/*
 * Converts a ColorConverterStates value into a System.Drawing.Color. It picks one of three colour
 * resource ids handed to the constructor and reads that colour through the application context.
 */
using System.Globalization;
using Android.App;
using DortaRia.Core.ViewContracts.Data;
using AndroidX.Core.Content;
using MvvmCross.IoC;
using MvvmCross.Plugin.Color;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// The constructor needs three resource ids, and this attribute keeps MvvmCross's
    /// convention-based registration from picking the type up, so each instance must be built and
    /// registered by hand.
    /// </summary>
    [MvxUnconventional]
    public class TripleStateToColorValueConverter : MvxColorValueConverter<ColorConverterStates>
    {
        private readonly int _negativeColorResourceId;
        private readonly int _neutralColorResourceId;
        private readonly int _positiveColorResourceId;

        /// <summary>
        /// The argument order is positive, neutral, negative, the reverse of the field
        /// declarations, so check call sites by position.
        /// </summary>
        public TripleStateToColorValueConverter(int posColorResourceId, int neutralColorResourceId, int negColorResourceId)
        {
            _positiveColorResourceId = posColorResourceId;
            _neutralColorResourceId = neutralColorResourceId;
            _negativeColorResourceId = negColorResourceId;
        }
        
        protected override System.Drawing.Color Convert(ColorConverterStates value, object parameter, CultureInfo culture)
        {
            // ContextCompat.GetColor returns a packed ARGB int, which FromArgb unpacks into alpha,
            // red, green and blue.
            return System.Drawing.Color.FromArgb(ContextCompat.GetColor(Application.Context, GetResourceId(value)));
        }

        private int GetResourceId(ColorConverterStates value)
        {
            switch (value)
            {
                case ColorConverterStates.Negative:
                    return _negativeColorResourceId;
                case ColorConverterStates.Neutral:
                    return _neutralColorResourceId;
                case ColorConverterStates.Positive:
                    return _positiveColorResourceId;
            }

            return -1;
        }
    }
}
