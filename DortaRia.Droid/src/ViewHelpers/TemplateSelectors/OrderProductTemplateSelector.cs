/*
 * Chooses the row layout for each product in a bound recycler list. Text products come first, then
 * products with a quick-edit section (editable when Expanded is true, read-only otherwise), then
 * the plain product row. The layout resource id itself serves as the view type, so GetItemLayoutId
 * passes it straight back.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using DortaRia.Core.ViewContracts.Data;
using Resource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.ViewHelpers.TemplateSelectors
{
    public class OrderProductTemplateSelector : MvxTemplateSelector<Product>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(Product product)
        {
            if (product.IsTextProduct)
                return Resource.Layout.orderproductitem_text;
            if (product.QuickEdit != null)
            {
                if(product.QuickEdit.Expanded == true)
                    return Resource.Layout.orderproductitem_quickedit_editable;

                return Resource.Layout.orderproductitem_quickedit_readonly;
                
            }
            return Resource.Layout.orderproductitem;
        }
    }
}
