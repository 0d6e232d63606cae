using System.Collections.Generic;
using MvvmCross.Commands;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for the order product detail product view.
    /// </summary>
    public interface IOrderProductDetailProductViewModel : IViewModel, IPlayButtonLayout,IChildViewModel
    {
        #region OrderInfo

        /// <summary>
        /// Gets the tour position.
        /// </summary>
        TourPosition TourPosition { get; }

        /// <summary>
        /// Gets the order number.
        /// </summary>
        string OrderNumber { get; }

        /// <summary>
        /// Gets the contact name.
        /// </summary>
        string ContactName { get; }

        /// <summary>
        /// Gets the contact email.
        /// </summary>
        string ContactEmail { get; }

        /// <summary>
        /// Gets the contact telephone numbers.
        /// </summary>
        string ContactTelNumbers { get; }

        /// <summary>
        /// Gets the customer name.
        /// </summary>
        string CustomerName { get; }

        /// <summary>
        /// Gets the address.
        /// </summary>
        string Address { get; }
        #endregion

        #region ProductInfo

        /// <summary>
        /// Gets or sets the product associated with the order.
        /// </summary>
        Article Product { get; set; }
        /// <summary>
        /// Gets or sets the amount of the product.
        /// </summary>
        decimal Amount { get; set; }

        /// <summary>
        /// Gets or sets the stock amount of the product.
        /// </summary>
        decimal AmountStock { get; set; }

        /// <summary>
        /// Gets or sets the unit of measurement for the stock amount.
        /// </summary>
        string AmountStockUnit { get; set; }

        /// <summary>
        /// Gets or sets the stock amount of the replacement product.
        /// </summary>
        decimal? AmountStockReplacementProduct { get; set; }

        /// <summary>
        /// Gets or sets the unit of measurement for the stock amount of the replacement product.
        /// </summary>
        string AmountStockUnitReplacementProduct { get; set; }

        /// <summary>
        /// Gets the sale temporary line associated with the order.
        /// </summary>
        VerkTempLine SaleTempLine { get; }

        /// <summary>
        /// Gets the list of data fields for the order product.
        /// </summary>
        List<EditableDataField> DataFields { get; }

        /// <summary>
        /// Gets a value indicating whether to show inventory information.
        /// </summary>
        bool ShowInventoryInformation { get; }

        /// <summary>
        /// Gets a value indicating whether the OSR product is being edited.
        /// </summary>
        bool IsEditingOsrProduct { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Transforms the product.
        /// </summary>
        void TransformProduct();

        /// <summary>
        /// Deletes the product.
        /// </summary>
        void DeleteProduct();

        /// <summary>
        /// Flushes the product.
        /// </summary>
        void Flush();

        /// <summary>
        /// Cancels the order product detail view.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Completes the order product detail view.
        /// </summary>
        void Complete();
        #endregion

        #region Other

        /// <summary>
        /// Gets or sets a value indicating whether the sliding view is shown.
        /// </summary>
        bool ShowSlidingView { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether changing the product is allowed.
        /// </summary>
        bool AllowChangingProduct { get; set; }

        /// <summary>
        /// Gets the command to toggle the sliding view.
        /// </summary>
        IMvxCommand SlidingViewCommand { get; }

        /// <summary>
        /// Gets the command to change the product.
        /// </summary>
        IMvxCommand ChangeProductCommand { get; }

        /// <summary>
        /// Gets the product load status.
        /// </summary>
        ProductLoadStatus ProductLoadStatus { get; }

        /// <summary>
        /// Gets the command to transform the product.
        /// </summary>
        IMvxCommand TransformProductCommand { get; }

        /// <summary>
        /// Gets the command to delete the product.
        /// </summary>
        IMvxCommand DeleteProductCommand { get; }

        /// <summary>
        /// Gets the command to flush the product.
        /// </summary>
        IMvxCommand FlushCommand { get; }

        /// <summary>
        /// Gets a value indicating whether the dip reading is valid.
        /// </summary>
        bool IsDipReadingValid { get; }

        /// <summary>
        /// Gets a value indicating whether all fields are valid excluding the dip reading.
        /// </summary>
        bool AreAllFieldsValidExcludingDip { get; }

        /// <summary>
        /// Gets a value indicating whether the amount field is valid.
        /// </summary>
        bool IsAmountFieldValid { get; }
        #endregion

    }
}
