/*
 * Stores a color as four byte channels (alpha, red, green, blue) and converts it to and from one
 * packed 32-bit ARGB integer. It also offers a set of fully opaque named colors. The setters are
 * private, so a value changes only through a constructor or through Json.NET, which fills each
 * channel via its JsonProperty attribute.
 */
namespace DortaRia.Core.Utils
{
    using Newtonsoft.Json;

    [System.Serializable]
    public struct Color
    {
        /// <summary>
        /// Leaves all four channels at zero, which is transparent black.
        /// </summary>
        public Color()
        {
        }

        public Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        [JsonProperty]
        public byte A { readonly get; private set; }

        [JsonProperty]
        public byte R { readonly get; private set; }

        [JsonProperty]
        public byte G { readonly get; private set; }

        [JsonProperty]
        public byte B { readonly get; private set; }

        /// <summary>
        /// An input from 0 to 0xFFFFFF has no alpha bits, so alpha is forced to 255; for example,
        /// 255 gives A=255, R=0, G=0, B=255. Negative and larger positive inputs keep their own top
        /// byte as alpha.
        /// </summary>
        public static Color FromArgb(int intColor)
        {
            long toConvert = intColor;

            if (toConvert >= 0 && toConvert < 16777216L)
                toConvert = toConvert | 4278190080L;

            return new Color((byte)(toConvert >> 24), (byte)(toConvert >> 16), (byte)(toConvert >> 8), (byte)toConvert);
        }

        //https://stackoverflow.com/questions/10096728/ive-a-network-byte-order-argb-color-and-want-to-convert-it-to-a-bgra-format-dra
        public int ToArgb()
        {
            // An alpha of 128 or more sets the sign bit, so opaque colors give negative integers,
            // and FromArgb reads them back unchanged.
            return (A << 24) | (R << 16) | (G << 8) | B;
        }

        public static Color Blue => new(255, 0, 0, 255);

        public static Color Green => new(255, 0, 128, 0);

        public static Color DarkRed => new(255, 139, 0, 0);

        public static Color DarkCyan => new(255, 0, 139, 139);

        public static Color Violet => new(255, 238, 130, 238);

        public static Color LightGray => new(255, 211, 211, 211);

        public static Color Black => new(255, 0, 0, 0);

        public static Color Red => new(255, 255, 0, 0);

        public static Color Lime => new(255, 0, 255, 0);

        public static Color Yellow => new(255, 255, 255, 0);

        public static Color Aqua => new(255, 0, 255, 255);

        public static Color Fuchsia => new(255, 255, 0, 255);
    }
}
