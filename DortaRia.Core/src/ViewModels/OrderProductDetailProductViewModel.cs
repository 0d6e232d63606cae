using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.CustomerContracts;
using DortaRia.Core.FVDB.Fahrer;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Product tab of an order line: the quantity delivered (or loaded) with the stock on board.
    /// Complete books the quantity into the temporary sale and returns to the line list; the line
    /// can also be transformed into a replacement product, flushed or deleted.
    /// </summary>
    public class OrderProductDetailProductViewModel : DortaRiaBaseViewModel, IOrderProductDetailProductViewModel
    {
        private readonly IWorkContext _workContext;
        private readonly Product _line;
        private readonly EditableDataField _amountField;
        private decimal _amount;
        private bool _showSlidingView;

        public OrderProductDetailProductViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            SaleTempLine = _workContext.GetViewParameter<VerkTempLine>(ViewParameter.SaleTmpLine);
            TourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            _line = _workContext.GetViewParameterOrDefault<Product>(ViewParameter.SelectedProduct);
            // Back from the compartments tab the amount typed before is kept.
            _amount = _workContext.TakeViewParameterOrDefault<decimal?>(ViewParameter.ProductAmount)
                      ?? (_line == null ? 0m : _line.Sold ? (decimal)_line.SoldAmount : _line.PlannedAmount);
            AmountStock = (decimal)(_line?.StockAmount ?? 0);
            AmountStockUnit = Product.MengeEinheit;
            AllowChangingProduct = _line?.IsNew == true;
            ProductLoadStatus = new ProductLoadStatus
            {
                Product = _line,
                AmountRequired = (double)(_line?.PlannedAmount ?? 0),
                AmountLoaded = _line?.StockAmount ?? 0,
                NumberOfOrdersLeft = 1
            };

            _amountField = new EditableDataField(this, nameof(Amount), () => Amount, v => Amount = decimal.TryParse(v?.ToString(), out var a) ? a : 0m)
            {
                Title = TourPosition?.IsLoading == true ? TextMsgNg.OrderProductDetail_LoadQuantity_Label : TextMsgNg.OrderProductDetail_DeliveryQuantity_Label,
                Unit = Product.MengeEinheit,
                ValueType = SaleTempLine.AllowDecimalInput ? DataFieldValueType.Double : DataFieldValueType.Int,
                MaxDecimalPlaces = Product.QuantityDecimalPlaces,
                AllowNegativeValue = true,
                Editable = true,
                IconType = TourPosition?.IsLoading == true ? DataFieldIconType.Loading : DataFieldIconType.Unloading
            };
            DataFields = new List<EditableDataField> { _amountField };
            AddCustomerContractFields();
            AddTankField();
            ValidateAmount();
        }

        /// <summary>
        /// Where the company allows changing the tank here (tSVZ 211), an order line shows its tank; tapping it
        /// asks whether to change it and then the tank selection.
        /// </summary>
        private void AddTankField()
        {
            if (TourPosition?.IsLoading != false || !_workContext.DB.svz.TankSelectionOptions.HasFlag(TankSelectionOptions.AllowChangingTankAtProductDetail))
            {
                return;
            }
            var tank = new EditableDataField { Title = TextMsgNg.OrderProductDetail_tank, Clickable = true, Value = Product.Abladestelle?.TankNr ?? TextMsgNg.TankSelection_None };
            tank.TextClick += () => Task.Run(() =>
            {
                if (FVMsgBox.ShowMsg(TextMsgNg.ProductDetail_ChangeTank_Confirmation, TextMsgNg.ProductDetail_ChangeTank_Title,
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes
                    || OrderProductViewModel.AskTank(TextMsgNg.OrderProductDetail_UnloadTankSelection_Message) is not { } tankId)
                {
                    return;
                }
                _line.TankNumber = Product.TankNr = tankId;
                Product.SetAbladestelle(_workContext.DB);
                tank.Value = Product.Abladestelle?.TankNr;
            });
            DataFields.Add(tank);
        }

        /// <summary>
        /// Where the customer has contracts for the product, the line is sold on one of them (its own,
        /// else the first with quantity left, unless booked on the default price) at the contract's price; tapping the contract field
        /// picks another contract or the default price.
        /// </summary>
        private void AddCustomerContractFields()
        {
            if (TourPosition is not TourPositionOrder order || _line is not ProductOrder productOrder)
            {
                return;
            }
            CustomerContractDB.LoadCustomerContractsForProduct(order.DataId, order.DataPos, productOrder, Product.MengeEinheit);
            var contractId = Product.CustomerContractID ?? productOrder.CustomerContractID;
            var contract = productOrder.CustomerContracts?.FirstOrDefault(c => c.ID == contractId)
                           ?? productOrder.CustomerContracts?.FirstOrDefault(c => c.Quantity > 0);
            if (contract == null)
            {
                return;
            }
            var defaultPrice = Product.Preis;
            // A line booked on the default price (contract 0) keeps it: no contract is selected.
            contract = contractId == 0 ? null : contract;
            Product.CustomerContractID = contract?.ID ?? 0;
            Product.SetPrice(contract?.Price ?? defaultPrice, contract?.PercentagePaid ?? 0);
            var contractFields = new CustomerContractDataFields(SaleTempLine, Product.MengeEinheit, order, productOrder, contract, defaultPrice,
                (contractId, price, percentagePaid) => Product.SetPrice(price, percentagePaid ?? 0));
            DataFields.AddRange(new[] { contractFields.ContractId, contractFields.ContractQuantity, contractFields.ContractOverage });
        }

        #region Order info

        public TourPosition TourPosition { get; }
        public string OrderNumber => TourPosition?.OrderNumber;
        public string ContactName => TourPosition?.ContactPerson;
        public string ContactEmail => TourPosition?.ContactEmail;
        public string ContactTelNumbers => string.Join(", ", new[] { TourPosition?.ContactPhone, TourPosition?.ContactPhone2, TourPosition?.ContactPhoneMobile }.Where(t => !string.IsNullOrEmpty(t)));
        public string CustomerName => TourPosition?.Name;
        public string Address => TourPosition?.AddressSingleLine;

        #endregion

        #region Product

        public Article Product
        {
            get => SaleTempLine.article;
            set
            {
                SaleTempLine.article = value;
                RaisePropertyChanged(nameof(Product));
            }
        }

        public decimal Amount
        {
            get => _amount;
            set
            {
                _amount = value;
                RaisePropertyChanged(nameof(Amount));
                ValidateAmount();
            }
        }

        public decimal AmountStock { get; set; }
        public string AmountStockUnit { get; set; }
        public decimal? AmountStockReplacementProduct { get; set; }
        public string AmountStockUnitReplacementProduct { get; set; }

        public VerkTempLine SaleTempLine { get; }

        public List<EditableDataField> DataFields { get; }

        public bool ShowInventoryInformation => !Product.noLager
            && !_workContext.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled);

        public bool IsEditingOsrProduct => TourPosition?.IsOsr == true;

        public ProductLoadStatus ProductLoadStatus { get; }

        /// <summary>
        /// Zero only where the settings allow zero quantities; never above the line's maximum.
        /// </summary>
        public bool IsAmountFieldValid { get; private set; }

        public bool IsDipReadingValid => true;

        public bool AreAllFieldsValidExcludingDip => DataFields.Where(f => f != _amountField).All(f => f.IsValid) && IsAmountFieldValid;

        private void ValidateAmount()
        {
            bool zeroAllowed = _workContext.DB.svz.Menge0Erlauben;
            int max = _line?.MaxAllowedQty ?? 0;
            IsAmountFieldValid = (Amount != 0 || zeroAllowed) && (max <= 0 || Amount <= max);
            _amountField.IsValid = IsAmountFieldValid;
            _amountField.ValidationMessage = IsAmountFieldValid ? null : TextMsgNg.OrderProductDetail_FieldMustNotBeEmpty;
            RaisePropertyChanged(nameof(IsAmountFieldValid));
            RaisePropertyChanged(nameof(AreAllFieldsValidExcludingDip));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }

        #endregion

        #region Actions

        private IOrderProductViewModel OrderProducts =>
            _workContext.GetViewParameterOrDefault<IOrderProductViewModel>(ViewParameterNotSerialized.OrderProductViewModel);

        public bool IsPlayButtonEnabled => _line != null && AreAllFieldsValidExcludingDip;

        /// <summary>
        /// With compartments, the play button moves on to the compartment tab (which completes at
        /// once when there is just one compartment); otherwise it completes the line.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() =>
        {
            if (Parent is OrderProductDetailViewModel host && host.ShowTabButtons)
            {
                host.ShowCompartmentsTab(isPlayButtonClicked: true);
                return;
            }
            Complete();
        }, ViewIsNotClosing);

        public void Complete()
        {
            if (!IsPlayButtonEnabled || !IsChangeAuthorized())
            {
                return;
            }
            OrderProductViewModel.BookLine(_workContext, _line, Amount, Product);
            _workContext.DB.LiveDataSender?.DataHasChanged();
            CloseDetail();
        }

        /// <summary>
        /// A changed quantity of a loading whose changes need a supervisor is booked only once a supervisor
        /// authorises it (the dialog blocks, so Play runs it off the UI thread); the authorisation is journalled.
        /// </summary>
        private bool IsChangeAuthorized()
        {
            if (OrderProducts?.IsSupervisorAuthorizationRequired() != true || Amount == (_line.Sold ? (decimal)_line.SoldAmount : _line.PlannedAmount))
            {
                return true;
            }
            FahrerInfo supervisor;
            using (var dialog = UI.Resolve<ISupervisorAuthorizationDialog>())
            {
                dialog.ViewModel.Message = TextMsgNg.SupervisorAuthorizationForQuantityChange_Message;
                dialog.ViewModel.ErrorMessageWhenNotAuthorized = TextMsgNg.SupervisorAuthorizationForQuantityChange_ErrorDriverNotAuthorized_Message;
                supervisor = dialog.ShowDialog();
            }
            if (supervisor != null)
            {
                var gps = _workContext.DB.gpsDB;
                gps.Insert(GPSInfoTyp.AuthorizedAction, (int)AuthorizationType.Loading, TourPosition.Id, supervisor.ID, TourPosition.TourId, gps.GetKMStand());
            }
            return supervisor != null;
        }

        public void Cancel()
        {
            CloseDetail();
        }

        /// <summary>A line booked before leaves the sale with its old product and is open until Play books the new one.</summary>
        private void TakeBookedLineOutOfSale()
        {
            if (!_line.Sold)
                return;
            _workContext.TempVerkauf.RemoveArticle(_line.ProductId, _line.Pos);
            _line.Sold = false;
        }

        private void CloseDetail()
        {
            _workContext.ViewParameters.Remove(ViewParameter.SelectedProduct);
            _workContext.ViewParameters.Remove(ViewParameter.ProductAmount);
            Dispose();
            (Parent as IDisposable)?.Dispose();
        }

        public IMvxCommand TransformProductCommand => new MvxCommand(TransformProduct);

        /// <summary>
        /// Replaces the line's product by one of its transformation products; the dialog blocks,
        /// so it runs off the UI thread.
        /// </summary>
        public void TransformProduct()
        {
            Task.Run(() =>
            {
                UmwandelArtikel? replacement;
                using (var dialog = UI.Resolve<IProductTransformationDialog>())
                {
                    replacement = dialog.ShowDialog(Product);
                }
                if (replacement == null)
                {
                    return;
                }
                var article = new ArtikelDB().GetArtikelDetails(replacement.Value.NewArtID);
                article.Customer = Product.Customer;
                article.TInfo = Product.TInfo;
                article.TankNr = Product.TankNr;
                UI.RunOnUiThread(() =>
                {
                    TakeBookedLineOutOfSale();
                    _line.Update(replacement.Value);
                    Product = article;
                    AmountStockUnit = article.MengeEinheit;
                    RaiseAllPropertiesChanged();
                });
            });
        }

        public IMvxCommand DeleteProductCommand => new MvxCommand(DeleteProduct);

        public void DeleteProduct()
        {
            Task.Run(() =>
            {
                if (FVMsgBox.ShowMsg(TextMsgNg.OrderProductDetail_DeleteProduct_DialogMessage, TextMsgNg.OrderProductDetail_DeleteProduct_DialogTitle,
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
                UI.RunOnUiThread(() =>
                {
                    OrderProducts?.DeleteProduct(_line);
                    CloseDetail();
                });
            });
        }

        public IMvxCommand FlushCommand => new MvxCommand(Flush);

        public void Flush()
        {
            var orderProducts = OrderProducts;
            if (orderProducts != null)
            {
                new Utils.Flush(orderProducts, this).DoFlush();
            }
        }

        public bool ShowSlidingView
        {
            get => _showSlidingView;
            set => SetProperty(ref _showSlidingView, value);
        }

        public IMvxCommand SlidingViewCommand => new MvxCommand(() => ShowSlidingView = !ShowSlidingView);

        public bool AllowChangingProduct { get; set; }

        /// <summary>
        /// A line added on the device can get another product from the product search.
        /// </summary>
        public IMvxCommand ChangeProductCommand => new MvxCommand(() =>
        {
            if (!AllowChangingProduct)
            {
                return;
            }
            _workContext.ViewParameters[ViewParameter.ProductSearchType] = ProductSearchType.SelectProduct;
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.ProductSearchResultAction] = new Action<SearchProduct>(found =>
            {
                var article = new ArtikelDB().GetArtikelDetails(found.Id);
                article.Customer = Product.Customer;
                article.TInfo = Product.TInfo;
                TakeBookedLineOutOfSale();
                _line.SetDataFromArticle(article);
                Product = article;
                AmountStockUnit = _amountField.Unit = article.MengeEinheit;
                // The compartments tab follows the new product (a liquid only) with no compartment of the old one picked, as the detail opened for it has it.
                _line.VehicleId = _line.CompartmentId = null;
                if (Parent is OrderProductDetailViewModel host)
                    host.ShowTabButtons = _workContext.DB.svz.Compartments && article.liquid;
                RaiseAllPropertiesChanged();
            });
            UI.ShowViewModel<IOrderProductSearchViewModel>();
        });

        #endregion

        #region Child view model

        public IViewModelWithChild Parent { get; set; }

        public void ViewResumed()
        {
        }

        public void ViewPaused()
        {
        }

        public void ClearEvents()
        {
        }

        #endregion
    }
}
