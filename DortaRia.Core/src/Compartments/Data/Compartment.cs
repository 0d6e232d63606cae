/*
 * Holds one vehicle compartment's capacity, fill level, product and placement, and raises
 * PropertyChanged whenever a settable value changes. The two percentage properties are computed on
 * read, so each setter they depend on also raises their change, keeping bound views current.
 * Instances serialize with the binary formatter and with Json.NET. The view reference and event
 * subscribers are kept out of both. Clone gives a shallow copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace DortaRia.Core.Compartments.Data
{
    [Serializable]
    public class Compartment : System.ComponentModel.INotifyPropertyChanged
    {
        public int Id { get; set; }
        public int VehicleId { get; set; }

        private string _name;
        public string Name 
        { 
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged();
            }
        }

        private decimal _compartmentSize;
        public decimal CompartmentSize 
        { 
            get => _compartmentSize;
            set
            {
                _compartmentSize = value;
                RaisePropertyChanged();
                // Size is the divisor of CompartmentQuantityPerc, so its change is announced as
                // well; without this, a bound percentage would keep its old value.
                RaisePropertyChanged(nameof(CompartmentQuantityPerc));
            }
        }

        private decimal _compartmentQuantity;
        public decimal CompartmentQuantity 
        { 
            get => _compartmentQuantity;
            set
            {
                _compartmentQuantity = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(CompartmentQuantityPerc));
                // Quantity is the numerator of CompartmentQuantityPerc and the divisor of
                // QuantityAvailablePerc, so both are re-announced.
                RaisePropertyChanged(nameof(QuantityAvailablePerc));
            }
        }
        /// <summary>
        /// Example: size 8000 and quantity 2000 give (2000 / 8000) * 100 = 25. A size of 0 returns
        /// 0 instead of throwing DivideByZeroException.
        /// </summary>
        public decimal CompartmentQuantityPerc => CompartmentSize != 0 ? ((CompartmentQuantity / CompartmentSize) * 100) : 0;

        private decimal _quantityAvailable;
        public decimal QuantityAvailable 
        { 
            get => _quantityAvailable;
            set
            {
                _quantityAvailable = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(QuantityAvailablePerc));
            }
        }
        /// <summary>
        /// Measured against the loaded quantity, not the size. Example: available 500 of quantity
        /// 2000 gives 25. A quantity of 0 returns 0.
        /// </summary>
        public decimal QuantityAvailablePerc => CompartmentQuantity != 0 ? ((QuantityAvailable / CompartmentQuantity) * 100) : 0;

        private Utils.Color _compartmentColor;
        public Utils.Color CompartmentColor 
        { 
            get => _compartmentColor;
            set
            {
                _compartmentColor = value;
                RaisePropertyChanged();
            }
        }
        
        private string _productUnit;
        public string ProductUnit 
        { 
            get => _productUnit;
            set
            {
                _productUnit = value;
                RaisePropertyChanged();
            }
        }

        private int _productId;
        public int ProductId
        {
            get => _productId;
            set
            {
                _productId = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The private backing list is what Json.NET writes and reads, because JsonProperty opts
        /// this non-public field in.
        /// </summary>
        [JsonProperty] private List<int> _loadedMixProducts;
        /// <summary>
        /// The first read assigns an empty list, so callers get a non-null list they can add to in
        /// place.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> LoadedMixProductIds => _loadedMixProducts ??= [];

        public bool IsOverrideStoreProduct { get; set;}
        /// <summary>
        /// Reads the field rather than the property, so checking it never creates the list. It is
        /// false when the list is null or empty.
        /// </summary>
        public bool IsProductMix => _loadedMixProducts?.Any() ?? false;

        /// <summary>
        /// NonSerialized keeps the view object out of binary serialization, and JsonIgnore on the
        /// property keeps it out of JSON.
        /// </summary>
        [NonSerialized] private object _compartmentViewReference;
        [JsonIgnore]
        public object CompartmentViewReference
        {
            get => _compartmentViewReference;
            set
            {
                _compartmentViewReference = value;
                RaisePropertyChanged();
            }
        }

        private int _compartmentHolderPosition;
        public int CompartmentHolderPosition
        {
            get => _compartmentHolderPosition;
            set
            {
                _compartmentHolderPosition = value;
                RaisePropertyChanged();
            }
        }

        private int _compartmentTrailerPosition;
        public int CompartmentTrailerPosition
        {
            get => _compartmentTrailerPosition;
            set
            {
                _compartmentTrailerPosition = value;
                RaisePropertyChanged();
            }
        }

        private string _compartmentHolderDefinition;
        public string CompartmentHolderDefinition
        {
            get => _compartmentHolderDefinition;
            set
            {
                _compartmentHolderDefinition = value;
                RaisePropertyChanged();
            }
        }

        private string _vehicleDefinition;
        public string VehicleDefinition
        {
            get => _vehicleDefinition;
            set
            {
                _vehicleDefinition = value;
                RaisePropertyChanged();
            }
        }



        /// <summary>
        /// The field: target puts NonSerialized on the event's backing delegate, so subscribers are
        /// not serialized with the compartment.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters only pass a name when
        /// announcing a different property.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// A trailer position of 0 is read as the compartment sitting on the truck itself.
        /// </summary>
        public bool IsTruck => CompartmentTrailerPosition == 0;

        /// <summary>
        /// MemberwiseClone copies fields shallowly. The clone shares the mix-product list and the
        /// view reference with the original, and it copies the PropertyChanged delegate, so the
        /// same subscribers are notified.
        /// </summary>
        public Compartment Clone()
            => (Compartment)MemberwiseClone();

        /// <summary>
        /// Starts true, so a new compartment is selectable until set otherwise.
        /// </summary>
        private bool _selectable = true;
        public bool Selectable 
        { 
            get => _selectable;
            set
            {
                _selectable = value;
                RaisePropertyChanged();
            }
        }
    }
}
