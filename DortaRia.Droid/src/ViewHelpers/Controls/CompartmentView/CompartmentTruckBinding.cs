/*
 * Each bound truck holder goes to SetTruck, which clears all holders and views before adding it.
 */
using DortaRia.Core.Compartments.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentTruckBinding : CompartmentBindingBase<CompartmentHolder>
    {
        public CompartmentTruckBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.SetTruck(v))
        {
        }
    }
}
