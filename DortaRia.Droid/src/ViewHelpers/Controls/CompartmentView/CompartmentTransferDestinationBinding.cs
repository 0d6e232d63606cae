/*
 * Hands the base binding a setter storing each bound Compartment in
 * CompartmentTransferDestination, which raises PropertyChanged.
 */
using DortaRia.Core.Compartments.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentTransferDestinationBinding : CompartmentBindingBase<Compartment>
    {
        public CompartmentTransferDestinationBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.CompartmentTransferDestination = v)
        {
        }
    }
}
