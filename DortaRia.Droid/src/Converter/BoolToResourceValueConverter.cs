/*
 * Binds a boolean to a raw resource id taken from one of two true/false pairs. The binding
 * parameter selects the pair, and the id is returned unloaded for the binding target to resolve.
 */
using System;
using MvvmCross.Converters;
using MvvmCross.IoC;

namespace DortaRia.Droid.Converter
{
    [MvxUnconventional]
    public class BoolToResourceValueConverter : MvxValueConverter<bool, int>
    {
        private readonly int _trueValueResourceId;
        private readonly int _falseValueResourceId;
        /// <summary>
        /// The second pair is set only by the four-argument constructor; after the two-argument
        /// constructor, both of these fields stay 0.
        /// </summary>
        private readonly int _trueValueResourceId1;
        private readonly int _falseValueResourceId1;


        public BoolToResourceValueConverter(int trueValueResourceId,
            int falseValueResourceId)
        {
            _trueValueResourceId = trueValueResourceId;
            _falseValueResourceId = falseValueResourceId;

        }

        public BoolToResourceValueConverter(int trueValueResourceId,
            int falseValueResourceId, int trueValueResourceId1, int falseValueResourceId1)
        {
            _trueValueResourceId = trueValueResourceId;
            _falseValueResourceId = falseValueResourceId;
            _trueValueResourceId1 = trueValueResourceId1;
            _falseValueResourceId1 = falseValueResourceId1;


        }


        override protected int Convert(bool value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Any parameter other than a boxed true (null, false or a non-bool) picks the first
            // pair; for example, value true with parameter true returns the third constructor
            // argument.
            if (!GetParameter(parameter))
                return value
                    ? _trueValueResourceId
                    : _falseValueResourceId;
            else
                return value
                    ? _trueValueResourceId1
                    : _falseValueResourceId1;

        }

        private bool GetParameter(object parameter)
        {
            // The type test comes before the cast, so a non-bool parameter gives false instead of
            // throwing InvalidCastException.
            return parameter is bool && (bool)parameter;
        }
    }
}
