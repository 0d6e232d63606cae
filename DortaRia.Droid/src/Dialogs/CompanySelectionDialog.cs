/*
 * Specializes the list selection dialog for Firma items, titled by the company-selection string
 * resource.
 */
using DortaRia.Core.FVDB.Containers;
using DortaRia.Core.Work;

namespace DortaRia.Droid.Dialogs
{
    public class CompanySelectionDialog : ListSelectionDialog<Firma>
    {
        public CompanySelectionDialog() : base(Resource.String.CompanySelection_Title)
        {

        }
    }
}
