/*
 * Binds a boolean to one of two drawable resources chosen at construction and loads the chosen
 * drawable from the application context on each conversion.
 */
using System;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using MvvmCross.IoC;

namespace DortaRia.Droid.Converter
{
    [MvxUnconventional]
    public class BoolToDrawableValueConverter : MvxValueConverter<bool, Drawable>
    {
        private readonly int _trueValueResourceId;
        private readonly int _falseValueResourceId;


        public BoolToDrawableValueConverter(int trueValueResourceId,
            int falseValueResourceId)
        {
            _trueValueResourceId = trueValueResourceId;
            _falseValueResourceId = falseValueResourceId;
        }


        override protected Drawable Convert(bool value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            var resId = value
                ? _trueValueResourceId
                : _falseValueResourceId;

            // An id of 0 or less skips the lookup and yields null, so a caller can pass 0 to mean
            // no drawable for that state.
            return resId > 0
                ? ContextCompat.GetDrawable(Android.App.Application.Context, resId)
                : null;
        }
    }
}
