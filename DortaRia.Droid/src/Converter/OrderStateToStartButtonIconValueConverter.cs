/*
 * Chooses the start-button icon for a tour state: Unloaded and Jumpover show the tour_start
 * drawable, and any other state value shows tour_done.
 */
using System;
using MvvmCross.Converters;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Droid.Converter
{
	public class OrderStateToStartButtonIconValueConverter : MvxValueConverter<TourState, int>
	{
		protected override int Convert(TourState value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return GetResourceId(value);
		}

		private int GetResourceId(TourState state)
		{
			switch (state)
			{
				case TourState.Unloaded:
					return Mobile.Ppcc.Resource.Drawable.tour_start;
				case TourState.Jumpover:
					return Mobile.Ppcc.Resource.Drawable.tour_start;
				default:
					return Mobile.Ppcc.Resource.Drawable.tour_done;
			}
		}
	}
}
