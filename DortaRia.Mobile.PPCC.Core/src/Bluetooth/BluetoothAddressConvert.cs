/*
 * Converts between a Bluetooth address held as a nullable long and colon-separated hex text. Null
 * or malformed input gives null in most cases.
 */
using System.Globalization;
using System.Text;

namespace DortaRia.Mobile.Ppcc.Core.Bluetooth
{
    public static class BluetoothAddressConvert
    {
        public static string LongToString(long? address)
        {
            if (address == null)
            {
                return null;
            }

            // The value is written as uppercase hex and left-padded with zeros to 12 digits. For
            // example, 0x1A2B becomes "000000001A2B". Longer hex text is not trimmed.
            string bluetoothHexAddressText = address.Value.ToString("X");
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = bluetoothHexAddressText.Length; i < 12; i++)
            {
                stringBuilder.Append("0");
            }
            stringBuilder.Append(bluetoothHexAddressText);
            // Inserting at 2, 5, 8, 11 and 14 accounts for the colons already added, which gives
            // "00:00:00:00:1A:2B".
            for (int i = 2; i < 6 * 3 - 1; i += 3)
            {
                stringBuilder.Insert(i, ':');
            }

            return stringBuilder.ToString();
        }

        public static long? StringToLong(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }

            string[] sixBytes = address.Split(':');
            if (sixBytes.Length != 6)
            {
                return null;
            }

            long resultAsLong;
            // Groups are concatenated without checking their length. If parsing fails,
            // resultAsLong stays 0 and 0 is returned rather than null.
            long.TryParse(sixBytes[0] + sixBytes[1] + sixBytes[2] + sixBytes[3] + sixBytes[4] + sixBytes[5], NumberStyles.HexNumber, null, out resultAsLong);

            return resultAsLong;
        }

    }
}
