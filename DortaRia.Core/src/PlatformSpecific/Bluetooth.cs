/*
 * Static helpers that tie lists of bonded Bluetooth devices to a settings combobox and find a
 * device by name or by formatted address. The enabled check is passed to an IDeviceConnections
 * resolved through UI. SetBluetoothAddress fills the combobox with placeholder entries followed by
 * device names. It then selects the stored device, inventing an entry named after its formatted
 * address when that address is not among the bonded devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Mobile.Ppcc.Core.Bluetooth;

namespace DortaRia.Core.PlatformSpecific
{
    public static class Bluetooth
    {
        public static bool IsBluetoothEnabled()
        {
            return UI.Resolve<IDeviceConnections>().IsBluetoothEnabled();
        }


        /// <summary>
        /// Returns true only when the list is non-null and an address was given, in which case
        /// field.Value holds the selected name. Otherwise it returns false and does not touch
        /// field.Value.
        /// </summary>
        public static bool SetBluetoothAddress(List<BluetoothBondDevice> listOfBTDevices, long? currentBTAddress, EditableDataFieldSettingsBtCombobox field, List<object> placeholderItems = null, bool alwaysAddPlaceholderItems = false)
        {
            if (placeholderItems == null)
            {
                placeholderItems = new List<object>{TextMsgNg.Settings_Info_choose_one};
            }

            // With a null list, the combobox gets only the placeholders when this flag is set;
            // without the flag it is left unchanged.
            if (alwaysAddPlaceholderItems && listOfBTDevices == null)
            {
                field.ComboboxValues = placeholderItems.ToArray();
            }

            if (listOfBTDevices != null)
            {
                BluetoothBondDevice currentBTDevice = null;
                if (currentBTAddress.HasValue)
                {
                    currentBTDevice = listOfBTDevices.FirstOrDefault(btdevice => btdevice.Address == currentBTAddress);
                    if (currentBTDevice == null)
                    {
                        string addr = BluetoothAddressConvert.LongToString(currentBTAddress);
                        Log.Trace("SetBluetoothAddress: Device with address " + addr + " not found in list of bonded devices");
                        // The invented device keeps the stored address visible and selectable even
                        // though it is no longer bonded. Its name goes into placeholderItems, so a
                        // list supplied by the caller gains this entry.
                        currentBTDevice = new BluetoothBondDevice{Name =  addr, Address = currentBTAddress};
                        placeholderItems.Add(currentBTDevice.Name);
                    }
                    
                }
                // Placeholders, including any invented entry, come first, followed by the device
                // names in list order.
                field.ComboboxValues = placeholderItems.Concat(listOfBTDevices.Select(item => item.Name)).ToArray();
                if (currentBTDevice != null)
                {
                    field.Value = currentBTDevice.Name;
                    return true;
                }
            }

            return false;
        }


        public static BluetoothBondDevice FindBluetoothDevice(IEnumerable<BluetoothBondDevice> listOfBondedDevices, string deviceToFind)
        {
            if (listOfBondedDevices == null)
            {
                return null;
            }
            // A device matches by exact name or by its address formatted as a string. Null entries
            // are skipped, and both a null list and no match give null.
            return listOfBondedDevices.FirstOrDefault(dev => dev != null && ((dev.Name?.Equals(deviceToFind) ?? false) || (BluetoothAddressConvert.LongToString(dev.Address)?.Equals(deviceToFind) ?? false)));
        }
    }
}
