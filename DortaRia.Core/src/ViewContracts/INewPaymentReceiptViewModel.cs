using System.Collections.ObjectModel;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for creating a new payment receipt.
    /// </summary>
    public interface INewPaymentReceiptViewModel : IViewModel, IPlayButtonLayout
    {
        /// <summary>
        /// Gets or sets the receipt number.
        /// </summary>
        string ReceiptNr { get; set; }

        /// <summary>
        /// Gets the amount.
        /// </summary>
        decimal Amount { get; }

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        string Info { get; set; }

        /// <summary>
        /// Gets or sets the tour position.
        /// </summary>
        TourPosition TourPosition { get; set; }

        /// <summary>
        /// Gets the command to change the customer.
        /// </summary>
        IMvxCommand ChangeCustomerCommand { get; }

        /// <summary>
        /// Gets the collection of editable data fields.
        /// </summary>
        ObservableCollection<EditableDataField> Fields { get; }

        /// <summary>
        /// Cancels the payment receipt.
        /// </summary>
        void Cancel();
    }
}
