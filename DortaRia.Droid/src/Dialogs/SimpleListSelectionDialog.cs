/*
 * A list selection dialog for SimpleListItem results; it only supplies its title string resource
 * to the base class.
 */
namespace DortaRia.Droid.Dialogs
{
    using DortaRia.Core.ViewContracts.Data;

    public class SimpleListSelectionDialog : ListSelectionDialog<SimpleListItem>
    {
        public SimpleListSelectionDialog()
            : base(Resource.String.SimpleListSelection_Title)
        {
        }
    }
}
