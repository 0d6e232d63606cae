/*
 * Collects a product, a number and an optional name for a new unload point of the customer passed
 * in as a view parameter. It then stores the unload point and leaves it as the equipment search
 * selection. The product comes either from the OSR product parameter or from the product search,
 * which is opened with SetProduct as its result callback. The play button is enabled only with a
 * customer, a product with a positive id and a non-blank number, and Save checks the same rule
 * again. Save and Cancel both dispose the view model.
 */
using System;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Adds an equipment (unload point) to the OSR customer: its product, chosen in the product
    /// search, and its number and name. The play button stores it and hands it back as the selected
    /// equipment.
    /// </summary>
    public class AddNewEquipmentViewModel : DortaRiaBaseViewModel, IAddNewEquipmentViewModel
    {
        private readonly IWorkContext _workContext;
        private readonly Customer _customer;
        private string _number;
        private string _name;

        public AddNewEquipmentViewModel()
        {
            // Without a work context the constructor stops early, leaving the customer and the
            // field list null.
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            // A missing parameter gives null, which keeps the play button disabled.
            _customer = _workContext.GetViewParameterOrDefault<Customer>(ViewParameter.Customer);
            // A scanned unknown code comes as the product's barcode (Add equipment clears it).
            Product = _workContext.GetViewParameterOrDefault<ProductOrder>(ViewParameter.OsrProduct) ?? Product;
            // Both fields read and write through the properties below, so edits in the list raise
            // the same notifications as direct changes.
            EquipmentInfoFields = new EditableDataFieldList
            {
                new EditableDataField(this, nameof(Number), () => Number, v => Number = v as string)
                {
                    Title = TextMsgNg.OrderProductDetail_tank,
                    ValueType = DataFieldValueType.Text,
                    Editable = true
                },
                new EditableDataField(this, nameof(EquipmentName), () => EquipmentName, v => EquipmentName = v as string)
                {
                    Title = TextMsgNg.NewCustomer_Name,
                    ValueType = DataFieldValueType.Text,
                    Editable = true
                }
            };
        }

        public ProductOrder Product { get; private set; } = new ProductOrder();

        public EditableDataFieldList EquipmentInfoFields { get; }

        public string Number
        {
            get => _number;
            set
            {
                SetProperty(ref _number, value);
                // Only the number affects the button; the name is optional.
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public string EquipmentName
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        /// <summary>
        /// An id of 0 or below means no product has been chosen yet.
        /// </summary>
        public bool IsProductDefined => Product.ProductId > 0;

        public IMvxCommand AddProductCommand => new MvxCommand(() =>
        {
            // These parameters tell the product search what to do and which method receives the
            // result. The new-equipment flag is removed again in Refresh.
            _workContext.ViewParameters[ViewParameter.ProductSearchType] = ProductSearchType.SelectProduct;
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.IsProductSearchForNewEquipment] = true;
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.ProductSearchResultAction] = new Action<SearchProduct>(SetProduct);
            UI.ShowViewModel<IOrderProductSearchViewModel>();
        });

        public void SetProduct(SearchProduct product)
        {
            // The new product keeps the unload location barcode of the previous one, so a scanned
            // code survives choosing a product. ShortName reuses the full name.
            Product = new ProductOrder { ProductId = product.Id, ProductNumber = product.Nr, Name = product.Name, ShortName = product.Name, ProductUnit = product.Unit, UnloadLocationBarcode = Product.UnloadLocationBarcode };
            RaisePropertyChanged(nameof(Product));
            RaisePropertyChanged(nameof(IsProductDefined));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }

        /// <summary>
        /// Called when the screen shows again, e.g. after the product search.
        /// </summary>
        public void Refresh()
        {
            _workContext.ViewParametersNotSerialized.Remove(ViewParameterNotSerialized.IsProductSearchForNewEquipment);
            // Every binding is re-read, since the product search may have replaced the product
            // while this screen was hidden.
            RaiseAllPropertiesChanged();
        }

        public bool IsPlayButtonEnabled => _customer != null && IsProductDefined && !string.IsNullOrWhiteSpace(Number);

        /// <summary>
        /// The command is built anew on each read, and its can-execute uses the same rule as Save.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() => Save(), () => IsPlayButtonEnabled);

        /// <summary>
        /// Returns the id of the new unload point, or 0 when something is missing.
        /// </summary>
        public int Save()
        {
            if (!IsPlayButtonEnabled)
            {
                return 0;
            }

            // A blank name falls back to the number. Example: name blank and number " T1 " store
            // the name "T1".
            string name = string.IsNullOrWhiteSpace(EquipmentName) ? Number.Trim() : EquipmentName.Trim();
            // Both the stored number and the stored name are trimmed, and the returned id is
            // handed on in the selection below.
            int id = _workContext.DB.UnloadPoint.SaveNewUnloadPoint(_customer.ID, _customer.POS, Product.ProductId, Number.Trim(), name, Product.UnloadLocationBarcode);
            // The customer's position fills both position fields of the selection.
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.EquipmentSearchSelected] = new SearchEquipment
            {
                UnloadLocationId = id,
                UnloadLocationName = name,
                Number = Number.Trim(),
                ProductId = Product.ProductId,
                ProductName = Product.Name,
                CustomerPos = _customer.POS,
                SelectedCustomerId = _customer.ID,
                SelectedCustomerPos = _customer.POS
            };
            Dispose();
            return id;
        }

        public void Cancel()
        {
            // Cancel drops the OSR product parameter so a later opening starts without it; Save
            // leaves that parameter in place.
            _workContext.ViewParameters.Remove(ViewParameter.OsrProduct);
            Dispose();
        }
    }
}
