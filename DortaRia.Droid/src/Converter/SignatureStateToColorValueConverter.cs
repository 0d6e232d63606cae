/*
 * Gives the signature colour for binding: the selected colour id passed to the constructor when
 * true, otherwise the current theme's action-bar background, read through ContextCompat and
 * wrapped as an ARGB colour.
 */
using System;
using System.Drawing;
using AndroidX.Core.Content;
using MvvmCross.IoC;
using MvvmCross.Plugin.Color;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// Skipped by convention-based registration because the selected colour id is a constructor
    /// argument.
    /// </summary>
    [MvxUnconventional]
    public class SignatureStateToColorValueConverter : MvxColorValueConverter<bool>
    {
        private readonly int _selectedColorResourceId;

        public SignatureStateToColorValueConverter(int selectedColorResourceId)
        {
            _selectedColorResourceId = selectedColorResourceId;
        }

        protected override Color Convert(
            bool value, object parameter, System.Globalization.CultureInfo culture)
        {
            return Color.FromArgb(
                ContextCompat.GetColor(Android.App.Application.Context, GetResourceId(value)));
        }

        private int GetResourceId(bool state)
        {
            if (state)
            {
                return _selectedColorResourceId;
            }

            return GetSingleThemeColorResource.GetThemeResource(SingleThemeResourceType.ActionBarBg);
        }
    }
}
