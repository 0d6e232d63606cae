using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Tour;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ViewModels;
using DortaRia.Core.ViewModels.BusyIndicator;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Helper;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for managing order products.
    /// </summary>
    /// 
    public interface IOrderProductViewModel : IViewModel, IMainMenuChildViewModel, IChildViewModel, IPlayButtonLayout,IViewModelWithScanners
    {
        #region Order

        /// <summary>
        /// Gets or sets the tour position.
        /// </summary>
        TourPosition TourPosition { get; set; }

        /// <summary>
        /// Gets the collection of all products.
        /// </summary>
        List<Product> AllProducts { get; }

        /// <summary>
        /// Gets the collection of filtered products.
        /// </summary>
        ObservableCollection<Product> Products { get; set; }

        /// <summary>
        /// Declared on this interface so code holding only an IOrderProductViewModel can subscribe
        /// to property change notifications. This matters for the getter-only members such as
        /// PriceSum, Currency, the button visibility flags and the register flags, because bindings
        /// learn of their new values only through this event. A class that also implements
        /// INotifyPropertyChanged can satisfy both declarations with a single public event of this
        /// type.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the sum of the prices of the filtered products.
        /// </summary>
        double PriceSum { get; }

        /// <summary>
        /// Gets the currency of the prices.
        /// </summary>
        string Currency { get; }

        /// <summary>
        /// Gets or sets the position of the first product in the list.
        /// </summary>
        int FirstProductPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the search area is visible.
        /// </summary>
        bool SearchAreaVisible { get; set; }
        #endregion
        #region Register
        /// <summary>
        /// Gets a value indicating whether removing register products is allowed.
        /// </summary>
        bool AllowRemovingRegisterProducts { get; }

        /// <summary>
        /// Gets a value indicating whether register loading is enabled.
        /// </summary>
        bool IsRegisterLoadingEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether gravity drop is allowed.
        /// </summary>
        bool IsGravityDropAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether quick edit is enabled.
        /// </summary>
        bool IsQuickEditEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether a new product should be added.
        /// </summary>
        bool AddNewProduct { get; }


        /// <summary>
        /// Gets or sets a value indicating whether the register is used.
        /// </summary>
        bool RegisterIsUsed { get; set; }

        /// <summary>
        /// Gets a value indicating whether the stock allocation is used.
        /// </summary>
        bool UseStockAllocation { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the scan icon is visible.
        /// </summary>
        bool IsScanIconVisible { get; set; }

        #endregion

        #region OrderInfo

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

        /// <summary>
        /// Gets or sets the search name.
        /// </summary>
        string SearchName { get; set; }

        /// <summary>
        /// Gets the loading number.
        /// </summary>
        string LoadingNumber { get; }
        #endregion

        #region Tour

        /// <summary>
        /// Gets the register UI.
        /// </summary>
        IRegisterUI RegisterUi { get; }

        /// <summary>
        /// Gets a value indicating whether the compartment information at the start of the tour position is valid.
        /// </summary>
        bool CompartmentInfoAtTourPositionStartIsValid { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes the loading flush data.
        /// </summary>
        /// <param name="artID">The article ID.</param>
        void RefreshLagerstandSpuelung(int artID);

        /// <summary>
        /// Refreshes the order view.
        /// </summary>
        /// <param name="alwaysShowPrinterForm">Indicates whether the printer form should always be shown.</param>
        /// <param name="dontPrint">Indicates whether printing should be skipped.</param>
        /// <param name="msAutoMode">Indicates whether the measurement system auto mode is active.</param>
        void RefreshBestellAnsicht(bool alwaysShowPrinterForm = false, bool dontPrint = false, bool msAutoMode = false);

        /// <summary>
        /// Shows the measurement system receive screen.
        /// </summary>
        /// <param name="useGravityDrop">Indicates whether to use gravity drop.</param>
        void ShowMesssystemReceive(bool useGravityDrop = false);

        /// <summary>
        /// Reloads the order.
        /// </summary>
        void ReloadData();

        /// <summary>
        /// Sets the quick edit mode for all products.
        /// </summary>
        /// <param name="value">Indicates whether the quick edit mode is enabled.</param>
        void SetQuickEditModeForAll(bool value);

        /// <summary>
        /// Shows the details of a product.
        /// </summary>
        /// <param name="p">The product.</param>
        /// <param name="showNextView">Indicates whether to show the next view.</param>
        /// <param name="dontPrint">Indicates whether printing should be skipped.</param>
        /// <param name="msSendInfo">The measurement system send info.</param>
        void ShowDetails(Product p, bool showNextView = true, bool dontPrint = false, MsSendInfo msSendInfo = null);

        /// <summary>
        /// Deletes a product.
        /// </summary>
        /// <param name="product">The product.</param>
        void DeleteProduct(Product product);

        /// <summary>
        /// Deletes a product with pending action.
        /// </summary>
        /// <param name="product">The product.</param>
        void DeleteProductWithPendingAction(Product product);

        /// <summary>
        /// Deletes an order product.
        /// </summary>
        /// <param name="product">The order product.</param>
        void DeleteOrderProduct(System.Data.DataRow product);

        /// <summary>
        /// Sets the preset for the register.
        /// </summary>
        /// <param name="product">The product.</param>
        void SetPresetForRegister(Product product);

        /// <summary>
        /// Shows the order adjustment at loading.
        /// </summary>
        /// <param name="product">The product.</param>
        void ShowOrderAdjustmentAtLoading(Product product);

        /// <summary>
        /// Cancels the current operation.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Sends the product to the register.
        /// </summary>
        void ProductSendToRegister();

        /// <summary>
        /// Receives the product from the register.
        /// </summary>
        void ProductReceiveFromRegister();

        /// <summary>
        /// Receives the gravity drop from the register.
        /// </summary>
        void ReceiveGravityDropFromRegister();

        /// <summary>
        /// Takes a photo of the order.
        /// </summary>
        void TakeOrderPhoto();

        /// <summary>
        /// Chooses an article for the order.
        /// </summary>
        /// <param name="artID">The article ID.</param>
        /// <param name="artNr">The article number.</param>
        /// <param name="barcode">The barcode.</param>
        /// <param name="tankID">The tank ID.</param>
        /// <param name="defaultFirma">The default firm.</param>
        /// <param name="tourInfo">The tour info.</param>
        /// <param name="closeView">The close view action.</param>
        /// <param name="selectedProduct">The selected product.</param>
        /// <param name="showNextView">Indicates whether to show the next view.</param>
        /// <param name="dontPrint">Indicates whether printing should be skipped.</param>
        /// <param name="msSendInfo">The measurement system send info.</param>
        /// <param name="expandProductView">Indicates whether to expand the product view.</param>
        /// <param name="emptyProductAdded">Indicates whether an empty product has been added.</param>
        /// <param name="focusCurrentQuantityField">Indicates whether to focus the current quantity field.</param>
        /// <param name="contractId">The contract ID.</param>
        /// <param name="unloadPointCustomerPos">The unload point customer position.</param>
        void ChooseArticle(int artID, string artNr, string barcode, int tankID, int defaultFirma, TourInfo tourInfo, Action closeView = null,
            Product selectedProduct = null, bool showNextView = true, bool dontPrint = false, MsSendInfo msSendInfo = null, bool expandProductView = true,
            bool emptyProductAdded = false, bool focusCurrentQuantityField = true, int? contractId = null, int unloadPointCustomerPos = 0);

        /// <summary>
        /// Queries additional fields.
        /// </summary>
        /// <param name="onlyWhenUnfilledMandatoryFieldsExist">Indicates whether the query should be performed only when unfilled mandatory fields exist.</param>
        /// <returns>True if additional fields exist, otherwise false.</returns>
        bool QueryAdditionalFields(bool onlyWhenUnfilledMandatoryFieldsExist = false);

        /// <summary>
        /// Forwards the order.
        /// </summary>
        /// <param name="msgAllowed">Indicates whether the message is allowed.</param>
        /// <param name="alwaysShowPrinterForm">Indicates whether the printer form should always be shown.</param>
        void ForwardBestellung(bool msgAllowed, bool alwaysShowPrinterForm);

        /// <summary>
        /// Chooses an order product.
        /// </summary>
        /// <param name="selectedProduct">The selected product.</param>
        /// <param name="showNextView">Indicates whether to show the next view.</param>
        /// <param name="alwaysShowPrinterForm">Indicates whether the printer form should always be shown.</param>
        /// <param name="dontPrint">Indicates whether printing should be skipped.</param>
        /// <param name="msSendInfo">The measurement system send info.</param>
        /// <param name="expandProductView">Indicates whether to expand the product view.</param>
        /// <param name="emptyProductAdded">Indicates whether an empty product has been added.</param>
        /// <param name="focusCurrentQuantityField">Indicates whether to focus the current quantity field.</param>
        void ChooseBestellVerk(ProductOrder selectedProduct,bool showNextView = true, bool alwaysShowPrinterForm = false, bool dontPrint = false, MsSendInfo msSendInfo = null, bool expandProductView = true,
            bool emptyProductAdded = false, bool focusCurrentQuantityField = true);

        /// <summary>
        /// Chooses a quick edit product.
        /// </summary>
        /// <param name="p">The product.</param>
        /// <param name="expandProductView">Indicates whether to expand the product view.</param>
        /// <param name="emptyProductAdded">Indicates whether an empty product has been added.</param>
        /// <param name="focusCurrentQuantityField">Indicates whether to focus the current quantity field.</param>
        void ChooseQuickEditProduct(Product p, bool expandProductView = true, bool emptyProductAdded = false, bool focusCurrentQuantityField = true);
        #endregion
        #region TagTrans

        /// <summary>
        /// Gets the TagTransFullLoadInOutCommand.
        /// </summary>
        IMvxCommand TagTransFullLoadInOutCommand { get; }

        /// <summary>
        /// Gets the TagTransEmptyLoadInOutCommand.
        /// </summary>
        IMvxCommand TagTransEmptyLoadInOutCommand { get; }

        /// <summary>
        /// Gets the TagTransLoadInOutCommand.
        /// </summary>
        IMvxCommand TagTransLoadInOutCommand { get; }

        /// <summary>
        /// Gets the ScanBarcodeCommand.
        /// </summary>
        IMvxCommand ScanBarcodeCommand { get; }

        /// <summary>
        /// Gets a value indicating whether the TagTrans cassette is visible.
        /// </summary>     
        bool TagTransVisible { get; }
        #endregion

        #region Bestell

        /// <summary>
        /// Changes the order number.
        /// </summary>
        void ChangeOrderNumber();

        /// <summary>
        /// Changes the purchase order number.
        /// </summary>
        void ChangePurchaseOrderNumber();

        #endregion

        #region MS

        /// <summary>
        /// Gets the loading product blend actions.
        /// </summary>
        /// <returns>An enumerable collection of tuples containing the BeladeActions and IDs.</returns>
        IEnumerable<(List<BeladeAction> BeladeActions, List<int> IDs)> GetLoadingProductBlendActions();
        #endregion
        #region Other

        /// <summary>
        /// Gets or sets the action to scroll to a specific product position.
        /// </summary>
        Action<int> ScrollToProductPosition { get; set; }
        /// <summary>
        /// Updates the product quantity based on a quick edit product.
        /// </summary>
        /// <param name="artId">The article ID.</param>
        /// <param name="amount">The amount to update.</param>
        /// <returns>True if the product quantity is successfully updated, false otherwise.</returns>
        bool UpdateProductByQuickEditProduct(int artId, decimal amount);

        /// <summary>
        /// Determines whether supervisor authorization is required for a product with a custom unit price.
        /// Supervisor authorization is required if the unit price is cancelable and has been explicitly modified.
        /// </summary>
        /// <returns>True if supervisor authorization is required; otherwise, false.</returns>
        bool IsSupervisorAuthorizationRequired();

        /// <summary>
        /// Gets a value indicating whether the current device is a test bed.
        /// </summary>
        bool IsTestBed { get; }

        /// <summary>
        /// Gets a value indicating if the "Send To Register" button should be visible.
        /// </summary>
        bool IsSendToRegisterVisible { get; }

        /// <summary>
        /// Gets a value indicating if the "Receive From Register" button should be visible.
        /// </summary>
        bool IsReceiveFromRegisterVisible { get; }

        /// <summary>
        /// Gets a value indicating if the "Receipt" button should be visible.
        /// </summary>
        bool IsReceiptVisible { get; }

        /// <summary>
        /// Gets a value indicating if the "Receive Gravity Drop From Register" button should be visible.
        /// </summary>
        bool IsReceiveGravityDropFromRegisterVisible { get; }

        /// <summary>
        /// Gets a value indicating if the "Post Data Entry" button should be visible.
        /// </summary>
        bool IsPostDataEntryVisible { get; }

        /// <summary>
        /// Gets a value indicating if the "Change Order No" button should be visible.
        /// </summary>
        bool IsChangeOrderNoVisible { get; }

        /// <summary>
        /// Gets a value indicating if the "Change Purchase Order No" button should be visible.
        /// </summary>
        bool IsChangePurchaseOrderNoVisible { get; }

        /// <summary>
        /// Gets a value indicating if the "Register wide Additional Fields" exist.
        /// </summary>
        bool RegisterScreenAdditionalFieldsExist { get; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets or sets the command to add a product.
        /// </summary>
        IMvxCommand AddProductCommand { get; }

        /// <summary>
        /// Gets or sets the command to add a new text product.
        /// </summary>
        IMvxCommand AddNewTextProductCommand { get; }

        /// <summary>
        /// Gets or sets the command to close the add new product options.
        /// </summary>
        IMvxCommand CloseAddNewProductOptionsCommand { get; }

        /// <summary>
        /// Gets or sets the command to handle product click events.
        /// </summary>
        IMvxCommand<Product> ProductClickCommand { get; }

        /// <summary>
        /// Gets or sets the command to cancel the operation.
        /// </summary>
        IMvxCommand CancelCommand { get; }

        /// <summary>
        /// Gets or sets the command to send the product to the register.
        /// </summary>
        IMvxCommand ProductSendToRegisterCommand { get; }

        /// <summary>
        /// Gets or sets the command to receive the product from the register.
        /// </summary>
        IMvxCommand ProductReceiveFromRegisterCommand { get; }

        /// <summary>
        /// Gets or sets the command to receive the gravity drop from the register.
        /// </summary>
        IMvxCommand ReceiveGravityDropFromRegisterCommand { get; }

        /// <summary>
        /// Gets or sets the command to post the data entry.
        /// </summary>
        IMvxCommand PostDataEntryCommand { get; }

        /// <summary>
        /// Gets or sets the command to handle payment receipt.
        /// </summary>
        IMvxCommand PaymentReceiptCommand { get; }

        /// <summary>
        /// Gets or sets the command to handle assessment.
        /// </summary>
        IMvxCommand AssessmentCommand { get; }

        /// <summary>
        /// Gets or sets the command to take order photo.
        /// </summary>
        IMvxCommand OrderPhotoCommand { get; }

        /// <summary>
        /// Gets or sets the command to change order number.
        /// </summary>
        IMvxCommand ChangeOrderNoCommand { get; }

        /// <summary>
        /// Gets or sets the command to change purchase order number.
        /// </summary>
        IMvxCommand ChangePurchaseOrderNoCommand { get; }

        /// <summary>
        /// Gets or sets the command to open the search area.
        /// </summary>
        IMvxCommand OpenSearchAvailableCommand { get; }

        /// <summary>
        /// Gets or sets the command to close the search area.
        /// </summary>
        IMvxCommand CloseSearchAvailableCommand { get; }

        /// <summary>
        /// Gets or sets the command to show order adjustment at loading.
        /// </summary>
        IMvxCommand<Product> ShowOrderAdjustmentAtLoadingCommand { get; }

        /// <summary>
        /// Gets or sets the command to set preset for register.
        /// </summary>
        IMvxCommand<Product> SetPresetForRegisterCommand { get; }

        /// <summary>
        /// Gets or sets the command to delete a product.
        /// </summary>
        IMvxCommand<Product> DeleteProductCommand { get; }
       

        #endregion

        #region Properties

        /// <summary>
        /// Gets the product load status view model.
        /// </summary>
        ProductLoadStatusViewModel ProductLoadStatus { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to reload data when the view is resumed.
        /// </summary>
        bool ReloadDataAtOnResume { get; set; }

        /// <summary>
        /// Gets a value indicating whether inventory management is disabled.
        /// </summary>
        bool InventoryManagementDisabled { get; }

        /// <summary>
        /// Gets or sets a value indicating whether additional fields exist.
        /// </summary>
        bool? AdditionalFieldsExist { get; set; }

        /// <summary>
        /// Gets or sets the name of the single additional field.
        /// </summary>
        string SingleAdditionalFieldName { get; set; }

        #endregion

        #region Additional Fields

        /// <summary>
        /// Checks if additional fields exist that need to be queried from the driver.
        /// </summary>
        /// <returns>True if additional fields exist, otherwise false.</returns>
        bool AdditionalFieldsExistThatNeedToBeQueried();

        /// <summary>
        /// Shows a pop-up screen for the additional fields.
        /// </summary>
        void ShowRegisterReceiveScreenAdditionalFields();

        #endregion

        /// <summary>
        /// Shows the minimum stock popup.
        /// </summary>
        void ShowMindestBestand();
    }
}
