/*
 * A list selection dialog for Receipt items, titled with the receipt selection string resource.
 */
using System;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Dialogs
{
    public class ReceiptSelectionDialog : ListSelectionDialog<Receipt>
    {
        public ReceiptSelectionDialog() : base(Resource.String.ReceiptSelection_Title)
        {
        }
    }
}
