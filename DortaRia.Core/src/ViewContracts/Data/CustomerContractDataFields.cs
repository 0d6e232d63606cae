/*
 * Builds three editable fields that show a product order's customer contract: contract number,
 * contracted quantity and overage quantity. The constructor records the current contract on the
 * product order and wires a click on the contract number field to SelectNewContract. That method
 * opens a selection dialog on a background task. Choosing the default price clears the contract on
 * the fields, the sale line and the product order; choosing a different contract copies its
 * number, quantity and ID into them. In either case, the caller's callback then receives the
 * contract ID, price and percentage paid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DortaRia.Core.CustomerContracts;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts.Data
{
    public class CustomerContractDataFields
    {
        TourPositionOrder       _tourPositionOrder;
        ProductOrder            _productOrder;
        CustomerContract        _prevSelectedCustomerContract;
        VerkTempLine            _verkTempLine;
        decimal                 _defaultPrice;
        /// <summary>
        /// Receives the new contract ID, price and percentage paid; null ID and percentage together
        /// with the default unit price mean the default price was chosen.
        /// </summary>
        Action<int?, decimal, int?> _updateContractInfo;

        public EditableDataField ContractId;
        public EditableDataField ContractQuantity;
        public EditableDataField ContractOverage;

        /// <summary>
        /// customerContract null (the default price) selects no contract; otherwise the product's contract
        /// list must contain its ID, or construction throws.
        /// </summary>
        public CustomerContractDataFields(VerkTempLine verkTempLine, string productUnit, TourPositionOrder tourPosition, ProductOrder product, CustomerContract customerContract, decimal    defaultPrice, Action<int?, decimal, int?> updateContractInfo)
        {
            _tourPositionOrder = tourPosition;
            _productOrder = product;
            _verkTempLine = verkTempLine;
            _prevSelectedCustomerContract = customerContract;
            // Keeps the product order in step with the initial selection before any field is
            // built.
            _productOrder.CustomerContractID = customerContract?.ID;
            _updateContractInfo = updateContractInfo;
            _defaultPrice = defaultPrice;

            ContractId = new EditableDataField
            {
                Title = Dortaria.TextMessage.TextMsgNg.CustomerContract_ID,
                Clickable = true,
                Value = customerContract?.ContractNr
            };

            ContractQuantity = new EditableDataField
            {
                Title = Dortaria.TextMessage.TextMsgNg.CustomerContract_Quantity,
                Unit = productUnit,
                Value = _productOrder.CustomerContracts.FirstOrDefault(x => x.ID == _prevSelectedCustomerContract?.ID)?.Quantity,
            };

            ContractOverage = new EditableDataField
            {
                Title = Dortaria.TextMessage.TextMsgNg.CustomerContract_Overage_Quantity,
                Unit = productUnit,
                Value = 0
            };

            ContractId.TextClick += SelectNewContract;
        }

        void SelectNewContract()
        {

            // The dialog call runs inside Task.Run, so the field updates and the callback below
            // also run on a thread-pool thread.
            Task.Run(() => {
                var newSelection = UI.ShowCustomerContractSelectionDialog(_tourPositionOrder, _productOrder, _defaultPrice);

                // A null result from the dialog leaves every field and order unchanged.
                if (newSelection == null)
                    return;

                if (newSelection.IsDefaultPriceOption)
                {
                    _prevSelectedCustomerContract = null;
                    ContractId.Value = null;
                    ContractQuantity.Value = null;

                    // The sale line marks "no contract" with 0, while the product order uses null.
                    _verkTempLine.article.CustomerContractID = 0;
                    _productOrder.CustomerContractID = null;

                    _updateContractInfo?.Invoke(null, newSelection.UnitPrice, null);
                }
                else if (newSelection.Contract.ID != _prevSelectedCustomerContract?.ID)
                {
                    // Reselecting the contract already chosen skips this branch, so the callback
                    // fires only on an actual change.
                    _prevSelectedCustomerContract = newSelection.Contract;
                    ContractId.Value = _prevSelectedCustomerContract.ContractNr;
                    ContractQuantity.Value = _prevSelectedCustomerContract.Quantity;

                    _verkTempLine.article.CustomerContractID = _prevSelectedCustomerContract.ID;
                    _productOrder.CustomerContractID = _prevSelectedCustomerContract.ID;

                    _updateContractInfo?.Invoke(_prevSelectedCustomerContract.ID, 
                        _prevSelectedCustomerContract.Price, _prevSelectedCustomerContract.PercentagePaid);
                }
            });
        }
    }
}
