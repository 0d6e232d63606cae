using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using MvvmCross.ViewModels;

namespace DortaRia.Core.Compartments.Data {
    /// <summary>
    /// Brings the truck and trailers holders together.
    /// Offers convenience functions to retrieve its values.
    /// </summary>
    [Serializable]
    public class CompartmentInfo : INotifyPropertyChanged {

        CompartmentHolder _truck;
        public CompartmentHolder Truck {

            get { return _truck; }
            set { _truck = value; 
                RaisePropertyChanged(nameof(Truck));
            }
        }

        public List<CompartmentHolder> Trailers { get; set; }
        
        /// <summary>
        /// Enumerates truck, trailer1, trailer2, trailer3
        /// </summary>
        public IEnumerable<CompartmentHolder> CompartmentHolders {
            get {
                // Truck always comes first, then Trailers in list order. A null Truck is yielded
                // as a null element, and a null Trailers throws when the property is read.
                return new[] { Truck }.Concat(Trailers);
            }
        }

        /// <summary>
        /// The date when the compartment (levels) of the truck or trailers were retrieved from the vehicle's measuring system.
        /// </summary>
        public DateTime VehicleStockChangeDate { get; set; }


        protected void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Kept out of serialization so listeners are not serialized with the info object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns the compartment having the given id from the given vehicle.
        /// Null if not found.
        /// </summary>
        public Compartment GetCompartment(int vehicleId, int compartmentId) {
            // Takes the first holder with a matching VehicleId; a null holder in the sequence
            // throws here, and a holder whose CompartmentList is null throws below.
            var holder = CompartmentHolders.FirstOrDefault(c => c.VehicleId == vehicleId);
            if (holder == null)
                return null;
            return holder.CompartmentList.FirstOrDefault(co => co.Id == compartmentId);
        }

       
        /// <summary>
        /// Goes through truck and trailers and checks whether a compartment list has been defined at all.
        /// </summary>
        public bool IsCompartmentSetDefinedForTruckOrTrailers()
        {
            // Reading NumberOfCompartments tolerates a null compartment list, but Truck itself
            // must be set. Trailers must be non-null with non-null lists, since Count is read
            // directly.
            if(Truck.NumberOfCompartments == 0)
            {
                return Trailers.Any((holder) => holder.CompartmentList.Count != 0);
            }
            else
            {
                return true;
            }
        }

        
    }
}
