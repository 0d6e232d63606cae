/*
 * Maps a scanned medium code to DeviceMedium: only "BT", in any letter case, parses as Bluetooth;
 * null, empty or other text returns false with None.
 */
using System;

namespace DortaRia.Core.Utils.ScanToPair {
    public static class DeviceMediumHelper {

        private const string Bluetooth = "BT";

        public static bool TryParse(string str, out DeviceMedium deviceMedium) {
            deviceMedium = DeviceMedium.None;

            if (string.IsNullOrEmpty(str)) {
                return false;
            }

            if (str.ToUpperInvariant() == Bluetooth) {
                deviceMedium = DeviceMedium.Bluetooth;
                return true;
            }
            return false;
        }

    }
}
