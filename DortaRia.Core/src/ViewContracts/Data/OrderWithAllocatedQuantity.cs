/*
 * Represents one order line with an allocated stock quantity that the user can edit and check
 * against customer rules. The constructor copies ids and the planned amount from a Product. When a
 * TourPosition is given, it also copies customer data and builds a ProductQuantityCheckHelper from
 * that position's customer product options. Initialize must run before the quantity field exists:
 * it records the quantity that RevertQuantity goes back to and creates the EditableDataField once.
 * From then on, every change to Quantity revalidates that field and raises PropertyChanged. The
 * object also acts as its own tour-position icon configuration.
 */
using System;
using System.ComponentModel;
using DortaRia.Core.Work;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Utils;
using DortaRia.Common.DB.Enums;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data.SpecialProducts;
using DortaRia.Core.CustomerContracts;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using Newtonsoft.Json;
using Dortaria.TextMessage;
using System.Security.Cryptography;
using System.Collections.ObjectModel;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public class OrderWithAllocatedQuantity : INotifyPropertyChanged, ITourPositionIconConfig
    {
        private decimal _quantity;
        /// <summary>
        /// Only Initialize creates this field, so it stays null until Initialize runs, and the
        /// Quantity setter skips validation while it is null.
        /// </summary>
        [NonSerialized]
        private EditableDataField _quantityField;
        /// <summary>
        /// JsonProperty makes Newtonsoft include these private fields, so the helper and the
        /// start-edit quantity survive a JSON round trip.
        /// </summary>
        [JsonProperty]
        private ProductQuantityCheckHelper _productQuantityCheckHelper;
        [JsonProperty]
        private decimal _startEditQuantity;

        public string Name { get; set; }
        public string OrderNumber { get; set; }
        public string Address { get; set; }
        public Color Color { get; set; }
        public decimal Quantity
        {
            get { return _quantity; }
            set
            {
                // An unchanged value returns early: the field is not revalidated and no event is
                // raised, even when the constructor sets a planned amount of 0 over the default 0.
                if (_quantity == value)
                {
                    return;
                }

                _quantity = value;
                // ValidateDeliveryQuantity writes to _quantityField, so validation can only run
                // after Initialize has created the field.
                if (QuantityField != null)
                {
                    QuantityField.IsValid = ValidateDeliveryQuantity(value);
                }
                OnPropertyChanged();
            }
        }
        public EditableDataField QuantityField => _quantityField;
        public int TourId { get; set; }
        public int OrderId { get; set; }
        public int OrderPos { get; set; }
        public Guid? AllocatedStockID { get; set; }
        public int? AllocatedProductId { get; set; }
        public decimal PlannedQuantity { get; set; }
        public bool QuantityEditable { get; set; } = true;
        public int ProductId { get; set; }
        public int CompensationProductId { get; set; }
        public TourPosition TourPosition { get; set; }
        public Product Product { get; set; }

        private OrderWithAllocatedQuantity()
        {
        }

        /// <summary>
        /// Without tp, Name, Address, OrderNumber and Products stay null and no check helper
        /// exists. QuantityEditable also stays true.
        /// </summary>
        public OrderWithAllocatedQuantity(Product product, TourPosition tp = null)
        {
            if (tp != null)
            {
                Name = tp.Name;
                OrderNumber = tp.OrderNumber;
                Address = tp.AddressSingleLine;
                Color = tp.Color;
                TourId = tp.TourId;
                Products = tp.Products;
                var context = UI.Resolve<IWorkContext>();
                _productQuantityCheckHelper = new ProductQuantityCheckHelper(context, tp.CustomerProductOptions);
                // Customers flagged NoQuantityExchange get a read-only quantity. Initialize copies
                // this into the field's Editable.
                QuantityEditable = !tp.CustomerProductOptions.HasFlag(CustomerProductOptions.NoQuantityExchange);
            }

            OrderId = product.OrderOrLoadingId;
            OrderPos = product.Pos;
            ProductId = product.ProductId;
            AllocatedProductId = product.AllocatedProductID;
            AllocatedStockID = product.AllocatedStockID;
            PlannedQuantity = product.PlannedAmount;
            // This runs before Initialize, so the planned amount is taken over without validation.
            Quantity = PlannedQuantity;
            TourPosition = tp;
            Product = product;
            var lagerstandsView = FvRegistry.Resolve<Work.LagerstandsView>();

            // A missing LagerstandsView or a null result gives 0, which
            // IsStockAllocatedForCompensationProduct treats as no compensation article.
            CompensationProductId = lagerstandsView?.GetCompensationArticle(ProductId) ?? 0;            
        }

        /// <summary>
        /// Each call resets the revert point to the current quantity. The field is created only on
        /// the first call, so later changes to QuantityEditable or to the Product settings do not
        /// reach it.
        /// </summary>
        public void Initialize()
        {
            _startEditQuantity = Quantity;
            if (_quantityField != null)
            {
                return;
            }

            _quantityField = new EditableDataField(this, nameof(Quantity),
                ()=>Quantity, 
                value=>
                {
                    // decimal.TryParse uses the current culture. Text that does not parse leaves
                    // Quantity unchanged and sets no validation message.
                    if (decimal.TryParse((string)value, out var d))
                    {
                        Quantity = d;
                    }
                })
            {
                // Products with more than 0 decimal places get decimal input. The others get
                // whole-number input.
                Editable = QuantityEditable,
                Unit = Product.Unit,
                MaxDecimalPlaces = Product.QuantityDecimalPlaces,
                ValueType = Product.QuantityAllowsDecimalInput ? DataFieldValueType.Decimal : DataFieldValueType.Number,
            };
        }

        /// <summary>
        /// Returns false and puts the reason into the field's ValidationMessage. For example, -1
        /// fails the first check with the must-be-positive text, while 0 passes it and goes on to
        /// the customer check.
        /// </summary>
        bool ValidateDeliveryQuantity(decimal quantity)
        {
            if (quantity < 0)
            {
                _quantityField.ValidationMessage = TextMsgNg.ProductQuantity_MustBePositive;
                return false;
            }

            // This depends on the helper created from a tour position; a line built without one
            // has no helper, so the customer restrictions are not checked.
            if (_productQuantityCheckHelper != null && !_productQuantityCheckHelper.CheckCustomerProductRestrictions(quantity, PlannedQuantity, Product.IsNew, out var message))
            {
                _quantityField.ValidationMessage = message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// This goes through the Quantity setter, so the field is revalidated and PropertyChanged
        /// is raised for Quantity.
        /// </summary>
        public void RevertQuantity()
        {
            Quantity = _startEditQuantity;
        }

        /// <summary>
        /// Compares with the planned amount, not the start-edit value, so after RevertQuantity this
        /// can still be true if the quantity had changed before Initialize.
        /// </summary>
        public bool IsChanged => Quantity != PlannedQuantity;

        public bool IsStockAllocatedForCompensationProduct
        {
            // For example, CompensationProductId 42, AllocatedProductId 42 and a stock id give
            // true. Requiring a nonzero id keeps products without a compensation article from ever
            // matching.
            get { return AllocatedStockID.HasValue && CompensationProductId != 0 && CompensationProductId == AllocatedProductId; }
        }

        /// <summary>
        /// field: NonSerialized keeps subscribed handlers out of binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        TourPositionType ITourPositionIconConfig.PositionType => TourPositionType.Order;

        /// <summary>
        /// The icon shows the first character of Name in upper case.
        /// </summary>
        string ITourPositionIconConfig.Letter => Name.Substring(0, 1).ToUpper();

        int ITourPositionIconConfig.ImageType => 0;

        public ObservableCollection<Product> Products { get; set; }

        public bool IsLastPosition => false;
        bool ITourPositionIconConfig.Enabled => true;

        /// <summary>
        /// The row returns itself, so icon bindings read the explicit interface members above.
        /// </summary>
        public ITourPositionIconConfig IconConfig => this;
    }
}
