/*
 * Lets the user pick which customer contract prices a product at a tour position, or a default
 * price when no contract applies. Init builds one selectable row per contract, plus a
 * default-price row when needed. Clicking a row goes through OnItemClicked, which keeps at most
 * one row selected in SelectedItem. OK can execute only once a row is selected and closes the
 * dialog keeping the selection, while Cancel clears SelectedItem before closing.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.CustomerContracts;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs
{
    public class CustomerContractSelectionDialogViewModel : DortaRiaBaseViewModel, ICustomerContractSelectionDialogViewModel
    {
        #region Properties

        public ObservableCollection<SelectableItem<CustomerContractSelectionItem>> Items { get; set; }

        public TourPositionOrder TourPosition { get; private set; }

        public ProductOrder Product { get; private set; }

        /// <summary>
        /// Each read of these command properties creates a new command instance. The OK command's
        /// can-execute check reads SelectedItem at the moment it is asked.
        /// </summary>
        public IMvxCommand ItemSelectedCommand
        {
            get
            {
                return new MvxCommand<SelectableItem<CustomerContractSelectionItem>>(OnItemClicked);
            }
        }

        public IMvxCommand OkCommand
        {
            get
            {
                return new MvxCommandWithWaitDialog(Done, () => SelectedItem != null);
            }
        }

        public IMvxCommand CancelCommand
        {
            get
            {
                return new MvxCommandWithWaitDialog(Cancel);
            }
        }

        public Action CloseDialog { get; set; }

        public SelectableItem<CustomerContractSelectionItem> SelectedItem { get; private set; }

        private string _message = "";

        /// <summary>
        /// A non-empty value set here takes precedence. Otherwise the text is built from Product
        /// and TourPosition, so Init must have run before the fallback is read.
        /// </summary>
        public string Message
        {
            get

            {
                if (!string.IsNullOrEmpty(_message))
                    return _message;

                return string.Format(
                    TextMsgNg.CustomerContractSelection_SelectPriceForProductAndCustomer_Message, Product.Name, TourPosition.Name1);
            }
            set
            {
                _message = value;
            }

        }
        #endregion

        #region Methods

        /// <summary>
        /// Contracts with zero or negative quantity still appear as rows but are disabled, so
        /// OnItemClicked ignores clicks on them.
        /// </summary>
        public void Init(TourPositionOrder tourPosition, ProductOrder product, decimal defaultPrice = 0)
        {
            TourPosition = tourPosition;
            Product = product;

            Items = new UiSafeObservableCollection<SelectableItem<CustomerContractSelectionItem>>(product.CustomerContracts.Select(c => new SelectableItem<CustomerContractSelectionItem>
            {
                Name = c.ContractNr,
                IsEnabled = c.Quantity > 0,
                Item = new CustomerContractSelectionItem
                {
                    Currency = product.Currency,
                    Quantity = c.Quantity,
                    UnitPrice = c.Price,
                    Contract = c,
                    AmountFactor = product.AmountFactor,
                }
            }));

            // The default-price row is added when no contract is both mandatory and in stock. This
            // includes a product with no contracts at all, since All is true for an empty
            // sequence. Its price is defaultPrice when positive, otherwise the product's
            // PricePerUnit: with defaultPrice 0 and PricePerUnit 2.5, the row carries 2.5.
            if (product.CustomerContracts.All(c => c.IsOptional || c.Quantity <= 0))
            {
                Items.Add(new SelectableItem<CustomerContractSelectionItem>
                {
                    Name = TextMsgNg.CustomerContractSelection_DefaultPriceOption,
                    IsEnabled = true,
                    Item = new CustomerContractSelectionItem
                    {
                        Currency = product.Currency,
                        UnitPrice = defaultPrice > 0 ? defaultPrice : (decimal)product.PricePerUnit,
                        Unit = product.Unit,
                        AmountFactor = product.AmountFactor,
                        IsDefaultPriceOption = true
                    }
                });
            }
        }

        /// <summary>
        /// Disabled rows are ignored. Otherwise the previous row is unmarked before the new one is
        /// marked, which keeps at most one row with IsSelected set.
        /// </summary>
        private void OnItemClicked(SelectableItem<CustomerContractSelectionItem> newItem)
        {
            if (!newItem.IsEnabled)
                return;

            if (SelectedItem != null)
                SelectedItem.IsSelected = false;

            newItem.IsSelected = true;
            SelectedItem = newItem;
            RaisePropertyChanged(() => SelectedItem);
        }

        private void Done()
        {
            CloseDialog?.Invoke();
        }

        private void Cancel()
        {
            SelectedItem = null;
            CloseDialog?.Invoke();
        }
        #endregion
    }
}
