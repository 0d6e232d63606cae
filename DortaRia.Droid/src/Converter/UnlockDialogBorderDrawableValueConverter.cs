/*
 * Maps a numeric code to one of three border drawables supplied to the constructor: 1 gives grey,
 * 2 gives red and 3 gives green. Any other code gives null.
 */
using Android.App;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using MvvmCross.IoC;
using System.Globalization;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// Built by hand with three resource ids, so the attribute keeps MvvmCross's conventional
    /// registration away from it.
    /// </summary>
    [MvxUnconventional]
    public class UnlockDialogBorderDrawableValueConverter : MvxValueConverter<int, Drawable>
    {
        private readonly int _greyBorderDrawable;
        private readonly int _redBorderDrawable;
        private readonly int _greenBorderDrawable;

        public UnlockDialogBorderDrawableValueConverter(int greyBorderDrawable, int redBorderDrawable,
            int greenBorderDrawable)
        {
            _greyBorderDrawable = greyBorderDrawable;
            _redBorderDrawable = redBorderDrawable;
            _greenBorderDrawable = greenBorderDrawable;
        }

        protected override Drawable Convert(int value, System.Type targetType, object parameter, CultureInfo culture)
        {
            int resource;
            switch (value)
            {
                case 1:
                    resource = _greyBorderDrawable;
                    break;
                case 2:
                    resource = _redBorderDrawable;
                    break;
                case 3:
                    resource = _greenBorderDrawable;
                    break;

                // Any code other than 1, 2 or 3, including 0 and negatives, sets resource to 0, so
                // Convert returns null instead of loading a drawable.
                default:
                    resource = 0;
                    break;
            }

            // The <= 0 check also returns null when a constructor argument is itself 0 or
            // negative.
            return resource <= 0 ? null : ContextCompat.GetDrawable(Application.Context, resource);
        }
    }
}
