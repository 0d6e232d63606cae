/*
 * Specializes the list selection dialog for CardPaymentType items, titled by the card-selection
 * string resource.
 */
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Droid.Dialogs
{
    public class CardSelectionDialog : ListSelectionDialog<CardPaymentType>
    {
        public CardSelectionDialog() : base(Resource.String.CardSelection_dialog_title)
        {

        }
    }
}
