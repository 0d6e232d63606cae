using System;

namespace DortaRia.Mobile.Registers.Shared.IO.Registers.LCR
{
    /// <summary>
    /// Various helpers used during LCR communications
    /// </summary>
    public class LCRHelper
    {
        #region Methods

        /// <summary>
        /// Calculates a decimal value
        /// </summary>
        /// <param name="iValue">The value</param>
        /// <param name="iDecimal">The required decimal place</param>
        /// <returns>The decimal value</returns>
        public static double CalculateDecimalValue(int iValue, DecimalPlace iDecimal)
        {
            double divisor;

            // The register value is a fixed-point count and the DecimalPlace code picks the
            // divisor, so 1234 gives 1234, 123.4 or 12.34 for whole, tenths and hundredths.
            switch (iDecimal)
            {
                case DecimalPlace.LCRL_WHOLE:

                    divisor = 1.0;
                    break;

                case DecimalPlace.LCRL_TENTHS:

                    divisor = 10.0;
                    break;

                case DecimalPlace.LCRL_HUNDREDTHS:

                    divisor = 100.0;
                    break;

                // Any code outside the three named members falls back to tenths, so an unexpected
                // code still yields a value instead of failing.
                default:

                    divisor = 10.0;
                    break;
            }

            // Calculate the value we require
            double dblValue = (double)iValue / divisor;

            // Return it
            return dblValue;
        }

        /// <summary>
        /// Reads big-endian register bytes as an unsigned 16-bit value, so bytes 0x01, 0x02 give
        /// 258. iLength should be 2, because fewer bytes make BitConverter throw and only the first
        /// two of a longer reversed copy are read.
        /// </summary>
        public static UInt16 ArrayToShort(byte[] iSource, int iSourceStart, int iLength)
        {
            byte[] tempArray = new byte[iLength]; // Form a temp array that will hold the bytes
                                                  // required for the Int16
            Array.Copy(iSource, iSourceStart, tempArray, 0, iLength); // Copy required bytes from
                                                                       // source array to the temp array
            Array.Reverse(tempArray); // We need to reverse the order before processing, due
                                       // to the way the BitConverter class works
            UInt16 converter = BitConverter.ToUInt16(tempArray, 0); // Convert the bytes to the
                                                                     // required format
            return converter;
        }

        #endregion
    }
}
