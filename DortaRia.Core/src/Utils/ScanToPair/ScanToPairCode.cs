/*
 * Parses a dash-separated scan-to-pair code into device type, connection medium, optional kind,
 * optional name and association info. For Bluetooth codes it then derives a colon-separated MAC
 * address and an optional PIN. GetBluetoothPairingInfo relies on AssociationInfo as filled by
 * TryParse. The PIN arrives as Base64 text that is XOR-ed with the key constant after decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DortaRia.Core.Utils.ScanToPair {
    public class ScanToPairCode {
        private const char Delimiter = '-';
        private const string EncryptionKey = "<PIN_OBFUSCATION_KEY>";

        public DeviceType Type { get; set; }
        public DeviceMedium ConnectionMedium { get; set; }
        public string Kind { get; set; }
        public string Name { get; set; }
        public List<string> AssociationInfo { get; set; }

        public static bool TryParse(string codeString, out ScanToPairCode scanToPairCode) {
            scanToPairCode = null;
            if (string.IsNullOrWhiteSpace(codeString)) {
                return false;
            }

            // A valid code has 2 to 4 non-blank parts, and the first part has at least three
            // characters: one for the type, two for the medium, and any rest for Kind. For
            // example, "PBTX-001122AABBCC-1234" gives Printer, Bluetooth and Kind "X", with
            // association info ["001122AABBCC", "1234"].
            var codeParts = codeString.Split(Delimiter);
            if (codeParts.Length < 2 || codeParts.Length > 4 || codeParts.Any(string.IsNullOrWhiteSpace) || codeParts[0].Length < 3) {
                return false;
            }

            var code = new ScanToPairCode();
            if (!DeviceTypeHelper.TryParse(codeParts[0].Substring(0, 1), out DeviceType deviceType)) {
                return false;
            }
            code.Type = deviceType;
            if (!DeviceMediumHelper.TryParse(codeParts[0].Substring(1, 2), out DeviceMedium connectionMedium)) {
                return false;
            }
            code.ConnectionMedium = connectionMedium;
            if (codeParts[0].Length > 3) {
                code.Kind = codeParts[0].Substring(3);
            }
            IEnumerable<string> associationInfo;
            // && binds tighter than ||. In a two-part code, or when a Bluetooth code's second part
            // is a bare MAC, the second part opens the association info. Otherwise the second part
            // is the name and association info starts at the third part.
            if (codeParts.Length == 2 || code.ConnectionMedium == DeviceMedium.Bluetooth && BluetoothMacAddressPattern.IsMatch(codeParts[1])) {
                associationInfo = codeParts.Skip(1);
            } else {
                code.Name = codeParts[1];
                associationInfo = codeParts.Skip(2);
            }
            code.AssociationInfo = associationInfo.ToList();

            scanToPairCode = code;
            return true;
        }

        /// <summary>
        /// Matches exactly 12 hex digits with no separators, in any letter case.
        /// </summary>
        private static Regex BluetoothMacAddressPattern = new Regex(@"^[\da-f]{12}$", RegexOptions.IgnoreCase);

        public bool GetBluetoothPairingInfo(out string macAddress, out string pin) {
            macAddress = null;
            pin = null;

            if (ConnectionMedium != DeviceMedium.Bluetooth) {
                return false;
            }

            if (!BluetoothMacAddressPattern.IsMatch(AssociationInfo[0])) {
                return false;
            }

            var sb = new StringBuilder();
            var rawMacAddress = AssociationInfo[0];
            // A colon follows every odd index except the last, so "001122AABBCC" becomes
            // "00:11:22:AA:BB:CC".
            for (var i = 0; i < rawMacAddress.Length; i++) {
                var ch = rawMacAddress[i];
                sb.Append(ch);
                if (i != rawMacAddress.Length - 1 && i % 2 != 0) {
                    sb.Append(":");
                }
            }
            macAddress = sb.ToString();

            // With no second entry, or an empty one, pairing succeeds with a null PIN.
            if (AssociationInfo.Count < 2 || string.IsNullOrEmpty(AssociationInfo[1])) {
                return true;
            }

            try {
                var obfuscatedPin = Encoding.UTF8.GetString(Convert.FromBase64String(AssociationInfo[1]));
                var pinBytes = XorMessage(obfuscatedPin, EncryptionKey);
                pin = Encoding.UTF8.GetString(pinBytes);
            } catch (FormatException) {
                return false;
            }

            return true;
        }

        private byte[] XorMessage(string message, string key) {
            // The key is doubled until it is at least as long as the message, then each character
            // pair is XOR-ed and truncated to a byte.
            while (message.Length > key.Length) {
                key += key;
            }

            var output = new byte[message.Length];
            for (var i = 0; i < message.Length; i++) {
                output[i] = (byte)(message[i] ^ key[i]);
            }
            return output;
        }
    }
}
