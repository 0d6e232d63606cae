using System.Collections.Generic;
using DortaRia.Core.Work;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    /// <summary>
    /// Passes the bound adjustments to CompartmentAdjustments, which a new selection clears from the
    /// holder views.
    /// </summary>
    public class CompartmentAdjustmentBinding : CompartmentBindingBase<List<CompartmentAdjustment>>
    {
        public CompartmentAdjustmentBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.CompartmentAdjustments = v)
        {
        }
    }
}
