using System;

namespace DortaRia.Mobile.Ppcc.Core.Helper
{
    /// <summary>
    /// Byte conversions with a fixed byte order.
    /// </summary>
    public class IxrorioBitConverter
    {
        public IxrorioBitConverter(bool bigEndian)
        {
        }

        /// <summary>
        /// Hex pairs separated by '-' from startIndex on, e.g. "0A-FF"; the byte order does not
        /// change a byte listing.
        /// </summary>
        public string ToString(byte[] value, int startIndex)
        {
            return BitConverter.ToString(value, startIndex);
        }
    }
}
