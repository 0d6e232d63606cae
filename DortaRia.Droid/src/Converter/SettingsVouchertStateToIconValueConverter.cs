/*
 * Maps an integer voucher state to one of three icon resource ids supplied at construction: 1 to
 * the ok icon, 2 to the warning icon and 3 to the bad icon.
 */
using System;
using MvvmCross.Converters;
using MvvmCross.IoC;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// Skipped by MvvmCross convention-based registration because its icon ids come through the
    /// constructor.
    /// </summary>
    [MvxUnconventional]
    public class SettingsVouchertStateToIconValueConverter : MvxValueConverter<int, int>
    {
        private readonly int _okIconResourceId;
        private readonly int _warningIconResourceId;
        private readonly int _badIconResourceId;

        public SettingsVouchertStateToIconValueConverter(
            int okIconResourceId, int warningIconResourceId, int badIconResourceId)
        {
            _okIconResourceId = okIconResourceId;
            _warningIconResourceId = warningIconResourceId;
            _badIconResourceId = badIconResourceId;
        }

        protected override int Convert(int value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return GetResourceId(value);
        }

        private int GetResourceId(int state)
        {
            switch (state)
            {
                case 1:
                    return _okIconResourceId;

                case 2:
                    return _warningIconResourceId;

                case 3:
                    return _badIconResourceId;

                // Any other number, including 0, throws ArgumentOutOfRangeException out of
                // Convert, so the bound state has to stay within 1 to 3.
                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }
    }
}
