/*
 * Maps an optional product-search filter icon to a drawable resource id for binding. A missing
 * icon gives id 0, and each of the seven known icons has its own drawable chosen in GetResourceId.
 */
using System;
using MvvmCross.Converters;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Converter
{
	public class ProductFilterIconToResourceIdValueConverter : MvxValueConverter<SearchProductFilter.FilterIcon?, int>
	{
		protected override int Convert(SearchProductFilter.FilterIcon? value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null filter icon yields id 0 before reaching the switch, which throws for values
			// it does not match.
			if (!value.HasValue)
			{
				return 0;
			}

			return GetResourceId(value.Value);
		}

		private int GetResourceId(SearchProductFilter.FilterIcon icon)
		{
			switch (icon)
			{
				case SearchProductFilter.FilterIcon.Drop:
					return Mobile.Ppcc.Resource.Drawable.orderproductsearch_filter_drop;

				case SearchProductFilter.FilterIcon.Boxes:
					return Mobile.Ppcc.Resource.Drawable.orderproductsearch_filter_boxes;

				case SearchProductFilter.FilterIcon.Empties:
					return Mobile.Ppcc.Resource.Drawable.orderproductsearch_filter_empties;

				case SearchProductFilter.FilterIcon.Loaded:
					return Mobile.Ppcc.Resource.Drawable.orderproductsearch_filter_loaded;

				case SearchProductFilter.FilterIcon.ChangedQuantities:
					return Mobile.Ppcc.Resource.Drawable.orderproductsearch_filter_changedquantities;

				case SearchProductFilter.FilterIcon.WithEmpties:
					return Mobile.Ppcc.Resource.Drawable.orderproductsearch_filter_withempties;

				// The cell-list filter reuses the ordered_products drawable instead of an
				// orderproductsearch_filter drawable.
				case SearchProductFilter.FilterIcon.CellListFilter:
					return Mobile.Ppcc.Resource.Drawable.ordered_products;

				// Any icon value outside the seven cases throws ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException("icon", "unknown filter icon type");
			}
		}
	}
}
