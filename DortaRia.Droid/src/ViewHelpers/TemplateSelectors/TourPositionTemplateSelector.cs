/*
 * Picks the expanded tour row layout when a tour position's Expanded flag is true and the normal
 * row otherwise, a null item included. The chosen layout id doubles as the view type.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using DortaRia.Core.ViewContracts.Data;
using Resource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.ViewHelpers.TemplateSelectors
{
    public class TourPositionTemplateSelector : MvxTemplateSelector<TourPosition>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(TourPosition tourPosition)
        {
            if (tourPosition?.Expanded == true)
                return Resource.Layout.tour_item_expanded;
           
            return Resource.Layout.tour_item;
        }
    }
}
