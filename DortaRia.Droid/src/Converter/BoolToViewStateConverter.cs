/*
 * Maps a boolean to one of two Android view states fixed at construction, so bindings can switch a
 * view's visibility from a flag.
 */
using System;
using Android.Views;
using MvvmCross.Converters;
using MvvmCross.IoC;

namespace DortaRia.Droid.Converter
{
    [MvxUnconventional]
    public class BoolToViewStateConverter : MvxValueConverter<Boolean, ViewStates>
    {
        private readonly ViewStates _trueViewState;
        private readonly ViewStates _falseViewState;

        /// <summary>
        /// The caller picks both states, so the same class covers visible/gone as well as
        /// visible/invisible pairs.
        /// </summary>
        public BoolToViewStateConverter(ViewStates trueViewState, ViewStates falseViewState)
        {
            _trueViewState = trueViewState;
            _falseViewState = falseViewState;
        }

        override protected ViewStates Convert(Boolean value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return value
                ? _trueViewState
                : _falseViewState;
        }
    }
}
