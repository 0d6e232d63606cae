/*
 * Hands the base binding a setter that writes each bound decimal to PlannedAdjustment, which
 * IsLoading falls back to.
 */
using DortaRia.Core.Compartments.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentPlannedAdjustmentBinding : CompartmentBindingBase<decimal>
    {
        public CompartmentPlannedAdjustmentBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.PlannedAdjustment = v)
        {
        }
    }
}
