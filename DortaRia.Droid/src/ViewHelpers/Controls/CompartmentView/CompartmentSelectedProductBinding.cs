/*
 * Hands the base binding a setter writing each bound Product to SelectedProduct, which raises only
 * SelectedProductChanged, not PropertyChanged.
 */
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentSelectedProductBinding : CompartmentBindingBase<Product>
    {
        public CompartmentSelectedProductBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.SelectedProduct = v)
        {
        }
    }
}
