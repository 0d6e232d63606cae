using System;
using DortaRia.Common.DB.Enums;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;

namespace DortaRia.Core.Compartments.Data {
    /// <summary>
    /// Collects the information regarding the truck or trailer.
    /// </summary>
    /// <remarks>
    /// The class keeps the information as changed in the client.
    /// </remarks>
    [Serializable]
    public class CompartmentHolder : INotifyPropertyChanged {

        /// <summary>
        /// The id of the vehicle/object for this holder.
        /// </summary>
        public int VehicleId { get; set; }

        /// <summary>
        /// Holds the information about the compartments. 
        /// This is the core information that matters here.
        /// </summary>
        public List<Compartment> CompartmentList { get; set; }

        /// <summary>
        /// The name of the vehicle/object for this holder
        /// </summary>
        public string VehicleName { get; set; }
        
        /// <summary>
        /// The number of the vehicle (in case of trailers it shows the "currently attached to vehicle number" as well)
        /// </summary>
        public string CurrentlyAttachedToVehicleNumber { get; set; }
        
        public string RegistrationNumber { get; set; }
        /// <summary>
        /// A null CompartmentList counts as zero compartments, so HasCompartments is then false
        /// instead of throwing.
        /// </summary>
        public int NumberOfCompartments { get => CompartmentList?.Count ?? 0; }
        public string ProductUnit { get; set; }
        public bool IsInUse { get; set; }
        /// <summary>
        /// Sum of CompartmentSize over all compartments; 0 when the list is null or empty. For
        /// sizes 3000, 2500 and 1500 it gives 7000.
        /// </summary>
        public decimal TotalCompartmentSize => CompartmentList?.Sum(c => c.CompartmentSize) ?? 0;

        public KfzBuildType VehicleBuildType { get; set; }

        /// <summary>
        /// The handler list is excluded from serialization so subscribed views are not serialized
        /// with the holder.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        CompartmentDrawable _imageType;
        public CompartmentDrawable ImageType
        {
            get { return _imageType; }
            set
            {
                _imageType = value;
                RaisePropertyChanged(nameof(ImageType));
            }
        }

        /// <summary>
        /// Called by the setters with explicit names; a notification is raised on every set, even
        /// when the value is unchanged.
        /// </summary>
        protected void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }


        bool _isCheckBoxVisible;
        public bool IsCheckBoxVisible
        {
            get
            {
                return _isCheckBoxVisible;
            }
            set
            {
                _isCheckBoxVisible = value;
                RaisePropertyChanged(nameof(IsCheckBoxVisible));
            }
        }

        /// <summary>
        /// False for both a null and an empty compartment list.
        /// </summary>
        public bool HasCompartments => NumberOfCompartments != 0;

        /// <summary>
        /// Shallow copy with copies of the compartments (<see cref="Compartment.Clone"/>), so changing them leaves this
        /// holder's as they are.
        /// </summary>
        public CompartmentHolder Clone()
        {
            var copy = (CompartmentHolder)MemberwiseClone();
            copy.CompartmentList = CompartmentList?.Select(c => c.Clone()).ToList();
            return copy;
        }
    }

}
