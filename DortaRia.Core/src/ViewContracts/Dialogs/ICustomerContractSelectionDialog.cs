/*
 * Dialog fragment typed on CustomerContractSelectionItem, so ShowDialog returns one such item;
 * InitDialog takes a tour position, a product and a default price of 0.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using Data;
    using FVDB.Artikel;

    public interface ICustomerContractSelectionDialog : IDialogFragmentBase<CustomerContractSelectionItem>
    {
        ICustomerContractSelectionDialogViewModel ViewModel { get; set; }

        void InitDialog(TourPositionOrder tourPosition, ProductOrder product, decimal defaultPrice = 0);
    }
}
