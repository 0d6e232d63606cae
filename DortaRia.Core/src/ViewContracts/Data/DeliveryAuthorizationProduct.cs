/*
 * Wraps a product for delivery authorization with an editable quantity and tank number. The
 * constructor seeds both from the product's planned amount and the unload point's tank number. It
 * then builds two EditableDataField objects that read and write those properties through getter
 * and setter delegates. Each property raises PropertyChanged only when its value actually changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewContracts.Data
{
    public class DeliveryAuthorizationProduct : INotifyPropertyChanged
    {
        private decimal _quantity;
        private string _tankNumber;

        public string Name { get; set; }

        public EditableDataField QuantityField { get; private set; }

        public EditableDataField TankNumberField { get; private set; }

        public Product Product { get; private set; }

        public decimal Quantity
        {
            get { return _quantity; }
            set
            {
                if (value == _quantity) return;
                _quantity = value;
                OnPropertyChanged();
            }
        }

        public string TankNumber
        {
            get { return _tankNumber; }
            set
            {
                if (value == _tankNumber) return;
                _tankNumber = value;
                OnPropertyChanged();
            }
        }

        public DeliveryAuthorizationProduct(Product product)
        {
            this.Name = product.Name;
            this.Quantity = product.PlannedAmount;
            this.Product = product;
            this.TankNumber = product.TankNumberFromUnloadPoint;

            // The quantity field is read-only in the view. Its setter delegate accepts only text
            // that decimal.TryParse reads, so other input leaves Quantity unchanged. Decimal
            // places and integer-versus-decimal input follow the product's own settings.
            QuantityField = new EditableDataField(this, nameof(Quantity), () => { return this.Quantity; }, (a) =>
            {
                var isNumber = decimal.TryParse((string)a, out var result);
                if (isNumber)
                    this.Quantity = result;
            })
            {
                Editable = false,
                Unit = this.Product.Unit,
                MaxDecimalPlaces = this.Product.QuantityDecimalPlaces,
                ValueType = this.Product.QuantityAllowsDecimalInput ? DataFieldValueType.FloatOrDecimal : DataFieldValueType.Integer
            };

            TankNumberField = new EditableDataField(this, nameof(TankNumber), () => { return this.TankNumber; }, (a) =>
            {
                // Whatever value arrives is stored as its ToString text.
                this.TankNumber = a.ToString();
            })
            {
                Editable = true,
                Hint = TextMsgNg.OrderProductDetail_tank,
                Value = this._tankNumber,
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
