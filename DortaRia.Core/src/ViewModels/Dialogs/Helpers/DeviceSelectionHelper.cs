using Dortaria.TextMessage;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs.Helpers
{
    /// <summary>
    /// Column headers, sorting and the confirmation shared by the device selection and device
    /// change screens.
    /// </summary>
    public static class DeviceSelectionHelper
    {
        /// <summary>The three column headers in the order FreeDevice.Item1…Item3 fill them.</summary>
        public static string[] GetDeviceSelectionColumnName(DeviceSelectionColumn sortColumn)
        {
            switch (sortColumn)
            {
                case DeviceSelectionColumn.LicensePlate:
                    return new[] { TextMsgNg.DeviceSelection_LicensePlate, TextMsgNg.DeviceSelection_vehicleNr, TextMsgNg.DeviceSelection_vehicleName };
                case DeviceSelectionColumn.VehicleName:
                    return new[] { TextMsgNg.DeviceSelection_vehicleName, TextMsgNg.DeviceSelection_LicensePlate, TextMsgNg.DeviceSelection_vehicleNr };
                default:
                    return new[] { TextMsgNg.DeviceSelection_vehicleNr, TextMsgNg.DeviceSelection_vehicleName, TextMsgNg.DeviceSelection_LicensePlate };
            }
        }

        /// <summary>Sorted by the selected column; vehicle numbers numerically where they are numbers.</summary>
        public static List<FreeDevice> SortFreeDevices(IEnumerable<FreeDevice> devices, DeviceSelectionColumn sortColumn)
        {
            switch (sortColumn)
            {
                case DeviceSelectionColumn.Id:
                    return devices.OrderBy(d => d.Id).ToList();
                case DeviceSelectionColumn.VehicleNr:
                    return devices.OrderBy(d => long.TryParse(d.VehicleNr, out var nr) ? nr : long.MaxValue)
                        .ThenBy(d => d.VehicleNr, StringComparer.OrdinalIgnoreCase).ToList();
                case DeviceSelectionColumn.LicensePlate:
                    return devices.OrderBy(d => d.LicensePlate, StringComparer.OrdinalIgnoreCase).ToList();
                default:
                    return devices.OrderBy(d => d.VehicleName, StringComparer.OrdinalIgnoreCase).ToList();
            }
        }

        /// <summary>Asks the driver to confirm registering this device as the chosen vehicle.</summary>
        public static bool UseDevice(FreeDevice device)
        {
            var message = string.Format(TextMsgNg.FDeviceAnmeldenBestatigung, device.VehicleNr, device.VehicleName, device.LicensePlate);
            return FVMsgBox.ShowMsg(message, TextMsgNg.FDeviceAnmeldenTitle, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
    }
}
