/*
 * Turns a tour state into a colour for binding, choosing among three colour resource ids given to
 * the constructor. GetResourceId sorts states into open, jumped-over and closed, and Convert reads
 * that colour from the application context and wraps its ARGB value for the MvvmCross colour
 * plugin.
 */
using System;
using System.Drawing;
using Android.App;
using AndroidX.Core.Content;
using MvvmCross.IoC;
using MvvmCross.Plugin.Color;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// Skipped by convention-based registration because the three colour ids come through the
    /// constructor.
    /// </summary>
    [MvxUnconventional]
    public class OrderStateToColorValueConverter : MvxColorValueConverter<TourState>
    {
        private readonly int _openColorResourceId;
        private readonly int _jumpoverColorResourceId;
        private readonly int _closedColorResourceId;

        public OrderStateToColorValueConverter(
            int openColorResourceId,
            int jumpoverColorResourceId,
            int closedColorResourceId)
        {
            _openColorResourceId = openColorResourceId;
            _jumpoverColorResourceId = jumpoverColorResourceId;
            _closedColorResourceId = closedColorResourceId;
        }

        protected override Color Convert(
            TourState value, object parameter, System.Globalization.CultureInfo culture)
        {
            return Color.FromArgb(
                ContextCompat.GetColor(Application.Context, GetResourceId(value)));
        }

        private int GetResourceId(TourState state)
        {
            switch (state)
            {
                case TourState.Unloaded:
                    return _openColorResourceId;

                case TourState.Jumpover:
                    return _jumpoverColorResourceId;

                // Four states share the closed colour: EndGoodsdeList, BeginStation, EndStation
                // and Done.
                case TourState.EndGoodsdeList:
					case TourState.BeginStation:
                case TourState.EndStation:
                case TourState.Done:
                    return _closedColorResourceId;
            }

            // Any state not matched above falls back to the open colour; nothing in this mapping
            // throws.
            return _openColorResourceId;
        }
    }
}
