/*
 * Binds a boolean to one of two Android colour resources fixed at construction and hands the
 * resolved colour to the MvvmCross colour plugin as a System.Drawing.Color.
 */
using System;
using System.Drawing;
using System.Globalization;
using AndroidX.Core.Content;
using MvvmCross.IoC;
using MvvmCross.Plugin.Color;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// Keeps MvvmCross from registering this converter by naming convention; its constructor needs
    /// both resource ids, so instances are created with explicit ids.
    /// </summary>
    [MvxUnconventional]
    public class BoolToColorValueConverter : MvxColorValueConverter<Boolean>
    {
        private readonly int _trueColorResourceId;
        private readonly int _falseColorResourceId;

        public BoolToColorValueConverter(int trueColorResourceId, int falseColorResourceId)
        {
            _trueColorResourceId = trueColorResourceId;
            _falseColorResourceId = falseColorResourceId;
        }

        override protected Color Convert(Boolean value, Object parameter, CultureInfo culture)
        {
            // ContextCompat.GetColor returns a packed ARGB int, and Color.FromArgb takes it as it
            // is, so the alpha channel is kept.
            return Color.FromArgb(ContextCompat.GetColor(Android.App.Application.Context, GetResourceId(value)));
        }

        private int GetResourceId(Boolean value)
        {
            return value
                ? _trueColorResourceId
                : _falseColorResourceId;
        }
    }
}
