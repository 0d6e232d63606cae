/*
 * Device change screen with vehicle name, identifier and number, and a flag that shows the device
 * selection list. It offers change and done commands, and ChangeDevice takes a FreeDevice.
 */
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
	public interface IChangeDeviceViewModel : IViewModel, IViewModelWithDevices, IPlayButtonLayout, IViewModelWithScanners
	{
        string VehicleName { get; set; }
        string VehicleIdentifier { get; set; }

        string VehicleNumber { get; set; }

        void ChangeDevice(FreeDevice dv);
        bool ShowDeviceSelectionList { get; set; }
        IMvxCommand OnChangeDevicePressed { get; }
        IMvxCommand DoneCommand { get; }
    }
}
