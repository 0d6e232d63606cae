/*
 * Maps a tour's visual state to a start-button drawable id, without theming: NotStarted gives
 * tour_start, Started gives tour_pause and Hidden gives tour_done.
 */
using System.Globalization;
using DortaRia.Core.ViewContracts.Data;
using Resource = DortaRia.Droid.Resource;
using MvvmCross.Converters;

namespace DortaRia.Droid.Converter
{
    public class TourStateToStartButtonIconValueConverter : MvxValueConverter<TourVisualState, int>
    {
        /// <summary>
        /// Returns the raw resource id rather than a loaded drawable, so the bound view property
        /// must accept an int resource.
        /// </summary>
        protected override int Convert(TourVisualState value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return GetResourceId(value);
        }

        private int GetResourceId(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_start;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_pause;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_done;
                default:
                    // Any state other than the three named ones throws instead of returning an id.
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }
    }
}
