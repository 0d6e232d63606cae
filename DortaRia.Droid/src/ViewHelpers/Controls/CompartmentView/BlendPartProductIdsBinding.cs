using System.Collections.Generic;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    /// <summary>
    /// Passes the bound blend part product ids to the control.
    /// </summary>
    public class BlendPartProductIdsBinding : CompartmentBindingBase<List<int>>
    {
        public BlendPartProductIdsBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.BlendPartProductIds = v)
        {
        }
    }
}
