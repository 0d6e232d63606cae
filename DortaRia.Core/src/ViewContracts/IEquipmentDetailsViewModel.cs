/*
 * Equipment detail screen contract. It carries the tour position, the product and its amount
 * field, editable data fields, registers and the selected compartment, with commands to change
 * compartment, scan and trigger a register emergency stop. Flags report receiving, an empty
 * compartment, the solenoid state and visibility. Texts give the compartment quantity left and the
 * receive status.
 */
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    public interface IEquipmentDetailsViewModel : IViewModel, IPlayButtonLayout, INotifyPropertyChanged, IViewModelWithScanners
    {
        string ReceiveDataStatus { get; }
        bool IsReceivingDataFromRegister { get; set; }
        bool IsCompartmentEmpty { get; }
        TourPositionOrder TourPosition { get; set; }
        ProductOrder Product { get; set; }
        EditableDataField ProductAmount { get; set; }
        List<EditableDataField> DataFields { get; }
        ObservableCollection<MeasuringSystemInfo> Registers { get; }
        Compartment SelectedCompartment { get; set; }
        IMvxCommand ChangeCompartmentCommand { get; }
        IMvxCommand ScanButtonClickedCommand { get; }
        bool RegisterEmergencyStopButtonVisible { get; }
        IMvxCommand RegisterEmergencyStopCommand { get; }
        string CompartmentQuantityLeftText { get; }
        bool SolenoidClosed { get; }

        /// <summary>
        /// Both arguments default to null, so callers may pass nothing, or a code together with its
        /// type; the result is a bool.
        /// </summary>
        bool ScanOrProcessBarcode(string code = null, string codeType = null);

        void Cancel();
        void ChangeToManualMode();
        void RefreshNonLiquidProducts();

        bool IsShown { get; set; }
    }
}
