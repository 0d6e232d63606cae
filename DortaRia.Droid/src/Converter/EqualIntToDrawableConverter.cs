/*
 * Chooses between two drawable resources by whether the bound int equals a value fixed at
 * construction, and loads the chosen drawable from the application context each time.
 */
using System;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using MvvmCross.IoC;

namespace DortaRia.Droid.Converter
{
   [MvxUnconventional]
    public class EqualIntToDrawableConverter : MvxValueConverter<int, Drawable>
    {
        private readonly int _trueDrawable;
        private readonly int _falseDrawable;
        private readonly int _intValue;

        /// <summary>
        /// Whatever the parameter names say, the first two arguments are drawable resource ids,
        /// used for a match and for a mismatch.
        /// </summary>
        public EqualIntToDrawableConverter(int trueColorId,
            int falseColorId, int intValue)
        {
            _trueDrawable = trueColorId;
            _falseDrawable = falseColorId;
            _intValue = intValue;
        }


        override protected Drawable Convert(int value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Each id goes straight to GetDrawable with no guard for 0 or negative values, unlike
            // BoolToDrawableValueConverter.
            var resId = value == _intValue
                ? _trueDrawable
                : _falseDrawable;
            
            return ContextCompat.GetDrawable(Android.App.Application.Context, resId);
        }
    }
}
