using System.Collections.Generic;
using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for creating a new expense.
    /// </summary>
    public interface INewExpenseViewModel : IViewModel, IPlayButtonLayout
    {
        /// <summary>
        /// Gets or sets the receipt number.
        /// </summary>
        string ReceiptNr { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        decimal Amount { get; set; }

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        string Info { get; set; }

        /// <summary>
        /// Gets or sets the list of expense types.
        /// </summary>
        List<CashBalanceTypeDefinition> Types { get; set; }

        /// <summary>
        /// Gets or sets the selected expense type.
        /// </summary>
        CashBalanceTypeDefinition SelectedType { get; set; }

        /// <summary>
        /// Gets the collection of editable data fields.
        /// </summary>
        ObservableCollection<EditableDataField> Fields { get; }
    }
}
