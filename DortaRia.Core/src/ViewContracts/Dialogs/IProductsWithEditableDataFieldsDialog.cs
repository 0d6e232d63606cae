/*
 * Dialog, not IDisposable, that takes a title, a quantity-visible flag and a list of products with
 * editable fields. It shows through ShowDialog, which returns a bool, or through
 * ShowDialogNonBlocking.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System.Collections.Generic;
    using DortaRia.Core.ViewContracts.Data;

    public interface IProductsWithEditableDataFieldsDialog
    {
        bool ShowDialog();
        void ShowDialogNonBlocking();

        IProductsWithEditableDataFieldsViewModel ViewModel { get; }

        void SetTitle(string title);

        void SetQuantityVisible(bool quantityVisible);

        void AddFields(List<ProductWithEditableDataFields> productWithAdditionalFields);
    }
}
