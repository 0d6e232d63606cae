/*
 * Hands the base binding a setter for SelectionMode, which first saves the replaced mode in
 * PreviousSelectionMode.
 */
using DortaRia.Core.Compartments.Data;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentSelectionModeBinding : CompartmentBindingBase<CompartmentSelectionMode>
    {
        public CompartmentSelectionModeBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.SelectionMode = v)
        {
        }
    }
}
