/*
 * Hands the base binding a setter writing each bound decimal to SelectedAdjustment, which raises
 * SelectedAdjustmentChanged and PropertyChanged.
 */
using DortaRia.Core.Compartments.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentSelectedAdjustmentBinding : CompartmentBindingBase<decimal>
    {
        public CompartmentSelectedAdjustmentBinding(CompartmentInfoView target)
           : base(target, (t, v) => t.SelectedAdjustment = v)
        {
        }
    }
}
