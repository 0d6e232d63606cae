/*
 * Turns a tour's visual state into a colour for binding, using three colour ids passed to the
 * constructor. GetResourceId picks the id for Open, Paused or Closed, and Convert reads it from
 * the application context and wraps the ARGB value for the MvvmCross colour plugin.
 */
using System;
using System.Drawing;
using Android.App;
using AndroidX.Core.Content;
using MvvmCross.IoC;
using MvvmCross.Plugin.Color;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// Skipped by convention-based registration; instances are created with their three colour ids.
    /// </summary>
    [MvxUnconventional]
    public class TourStateToColorValueConverter : MvxColorValueConverter<TourVisualState>
    {
        private readonly int _openColorResourceId;
        private readonly int _pausedColorResourceId;
        private readonly int _closedColorResourceId;

        public TourStateToColorValueConverter(
            int openColorResourceId,
            int pausedColorResourceId,
            int closedColorResourceId)
        {
            _openColorResourceId = openColorResourceId;
            _pausedColorResourceId = pausedColorResourceId;
            _closedColorResourceId = closedColorResourceId;
        }

        protected override Color Convert(
            TourVisualState value, object parameter, System.Globalization.CultureInfo culture)
        {
            return Color.FromArgb(
                ContextCompat.GetColor(Application.Context, GetResourceId(value)));
        }

        private int GetResourceId(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.Open:
                    return _openColorResourceId;

                case TourVisualState.Paused:
                    return _pausedColorResourceId;

                case TourVisualState.Closed:
                    return _closedColorResourceId;

                // Any other state throws ArgumentOutOfRangeException, unlike the order-state
                // converter, which falls back to its open colour.
                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }
    }
}
