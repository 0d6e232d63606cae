/*
 * Each bound trailer list goes to SetTrailers, which appends holders; SetTruck clears them, so the
 * truck must be applied first.
 */
using System.Collections.Generic;
using DortaRia.Core.Compartments.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentTrailersBinding : CompartmentBindingBase<List<CompartmentHolder>>
    {
        public CompartmentTrailersBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.SetTrailers(v))
        {
        }
    }
}
