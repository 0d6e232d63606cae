/*
 * Chooses the signature area background drawable: true uses the current theme's action-bar
 * background resource, false uses the fixed themebg colour, and either is loaded as a drawable
 * from the application context.
 */
using System;
using Android.App;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using MvvmCross.IoC;

namespace DortaRia.Droid.Converter
{
    [MvxUnconventional]
    public class SignatureDrawablesThemeColorConverter : MvxValueConverter<bool, Drawable>
    {
        protected override Drawable Convert(
            bool value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            var resourceId = value
                ? GetSingleThemeColorResource.GetThemeResource(SingleThemeResourceType.ActionBarBg)
                : Mobile.Ppcc.Resource.Color.themebg;
            // An id of zero or less from the theme lookup gives no drawable instead of a resource
            // lookup.
            if (resourceId <= 0)
            {
                return null;
            }

            return ContextCompat.GetDrawable(Application.Context, resourceId);
        }
    }
}
