/*
 * Loads, as a drawable, the current theme's colour for slot index 0, 1 or 2. The lookup is
 * delegated to GetSingleThemeColorResource, so any other index throws ArgumentException.
 */
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using MvvmCross.IoC;
using System;
using System.Globalization;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.Converter
{
    [MvxUnconventional]
    public class GetSingleThemeColorDrawableConverter : MvxValueConverter<int, Drawable>
    {
        protected override Drawable Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return ContextCompat.GetDrawable(Android.App.Application.Context, GetSingleThemeColorResource.GetThemeResource(value));
        }
    }
}
