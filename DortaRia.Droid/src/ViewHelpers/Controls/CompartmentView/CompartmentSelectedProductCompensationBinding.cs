/*
 * Hands the base binding a setter storing each bound ArticleCompensation in
 * SelectedProductCompensation, a plain property that raises no change event.
 */
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.Work;

namespace DortaRia.Droid.ViewHelpers.Controls.CompartmentView
{
    public class CompartmentSelectedProductCompensationBinding : CompartmentBindingBase<ArticleCompensation>
    {
        public CompartmentSelectedProductCompensationBinding(CompartmentInfoView target)
            : base(target, (t, v) => t.SelectedProductCompensation = v)
        {
        }
    }
}
