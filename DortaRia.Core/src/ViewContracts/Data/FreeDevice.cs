/*
 * Represents a device entry in a selection list, with a selection flag and three display columns
 * whose order follows the column chosen for sorting. The sort column is fixed at construction, and
 * Item1 shows the sorted value, with Id sorting shown by vehicle number. DeviceInUse is derived
 * from the logged-in driver ID. Only IsSelected raises PropertyChanged.
 */
using System;
using DortaRia.Common.DB.Enums;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DortaRia.Core.ViewContracts.Data
{
    public class FreeDevice : INotifyPropertyChanged
    {
        private bool _isSelected;
        private readonly DeviceSelectionColumn _sortColumn;

        /// <summary>
        /// Setting this raises PropertyChanged even when the value does not change.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public int Id { get; set; }

        public string VehicleName { get; set; }

        public string VehicleNr { get; set; }

        public string LicensePlate { get; set; }

        public UsageState State { get; set; }

        /// <summary>
        /// Column order by sort column: Id or VehicleNr gives VehicleNr, VehicleName, LicensePlate;
        /// LicensePlate gives LicensePlate, VehicleNr, VehicleName; VehicleName gives VehicleName,
        /// LicensePlate, VehicleNr. Any other column leaves all three null.
        /// </summary>
        public string Item1
        {
            get
            {
                switch (_sortColumn)
                {
                    case DeviceSelectionColumn.Id:
                    case DeviceSelectionColumn.VehicleNr:
                        return VehicleNr;
                    case DeviceSelectionColumn.LicensePlate:
                        return LicensePlate;
                    case DeviceSelectionColumn.VehicleName:
                        return VehicleName;
                    default:
                        return null;
                }
            }
        }
        public string Item2
        {
            get
            {
                switch (_sortColumn)
                {
                    case DeviceSelectionColumn.Id:
                    case DeviceSelectionColumn.VehicleNr:
                        return VehicleName;
                    case DeviceSelectionColumn.LicensePlate:
                        return VehicleNr;
                    case DeviceSelectionColumn.VehicleName:
                        return LicensePlate;
                    default:
                        return null;
                }
            }
        }
        public string Item3
        {
            get
            {
                switch (_sortColumn)
                {
                    case DeviceSelectionColumn.Id:
                    case DeviceSelectionColumn.VehicleNr:
                        return LicensePlate;
                    case DeviceSelectionColumn.LicensePlate:
                        return VehicleName;
                    case DeviceSelectionColumn.VehicleName:
                        return VehicleNr;
                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// True whenever a driver ID is present, including 0. Changing LoggedInDriverId raises no
        /// notification for this property.
        /// </summary>
        public bool DeviceInUse => LoggedInDriverId != null;
        public int? LoggedInDriverId { get; set; }
        public int NumberStartedTrips { get; set; }

        public DateTime LastEventDate { get; set; }

        public FreeDevice(DeviceSelectionColumn sortColumn)
        {
            _sortColumn = sortColumn;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
