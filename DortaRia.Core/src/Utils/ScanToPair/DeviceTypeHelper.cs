/*
 * Maps a scanned type code to DeviceType: only "P", in any letter case, parses as Printer; null,
 * empty or other text returns false with None.
 */
using System;

namespace DortaRia.Core.Utils.ScanToPair {
    public static class DeviceTypeHelper {

        private const string Printer = "P";

        public static bool TryParse(string str, out DeviceType deviceType) {
            deviceType = DeviceType.None;

            if (string.IsNullOrEmpty(str)) {
                return false;
            }

            if (str.ToUpperInvariant() == Printer) {
                deviceType = DeviceType.Printer;
                return true;
            }
            return false;
        }

    }
}
