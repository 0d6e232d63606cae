/*
 * Hands the base binding a setter storing each bound Compartment in CompartmentTransferSource,
 * which raises PropertyChanged.
 */
using DortaRia.Core.Compartments.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentTransferSourceBinding : CompartmentBindingBase<Compartment>
    {
        public CompartmentTransferSourceBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.CompartmentTransferSource = v)
        {
        }
    }
}
