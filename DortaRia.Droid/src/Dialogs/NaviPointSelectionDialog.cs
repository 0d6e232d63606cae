/*
 * A list selection dialog for GenericNaviPoint items, titled with the navi point selection string
 * resource.
 */
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Dialogs
{
    public class NaviPointSelectionDialog : ListSelectionDialog<GenericNaviPoint>
    {
        public NaviPointSelectionDialog() : base(Resource.String.NaviPointSelection_dialog_title)
        {
        }
    }
}
