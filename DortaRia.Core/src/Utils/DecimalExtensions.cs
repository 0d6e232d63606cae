namespace DortaRia.Core.Utils
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Removes any trailing zeros from a decimal.
        /// A decimal, for example, 10.0M stored in memory as 10.0 will now be 10.
        /// This is useful if the decimal value will be converted to a string and
        /// needs to match an expected string without trailing zeroes.
        /// </summary>
        public static decimal RemoveTrailingZeros(this decimal value)
        {
            // Refer https://stackoverflow.com/a/4525476/2128473
            return value / 1.0000000000000000000000000000m;
        }
    }
}
