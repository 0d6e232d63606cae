/*
 * Holds raw scanner bytes and turns them into text. Formats G and X pass the bytes through the bit
 * converter and strip its dashes, while D reads them big-endian as an unsigned decimal number. A
 * slice is chosen with startIndex and count. ToString and the IFormattable overload both go
 * through ConvertToFormat, and CanConvertToFormat reports whether a format code is accepted.
 */
using System;
using System.Globalization;
using DortaRia.Mobile.Ppcc.Core.Helper;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox.ExternalScanner.BaseEngineeringRfidScanner
{
	public class BaseEngineeringRfidScannerData
		: IDataFromExternalScanner, IFormattable
	{
		public byte[] RawData { get; set; }

		private const string GeneralFormat = "G";
		private const string HexadecimalFormat = "X";
		private const string DecimalFormat = "D";

		/// <summary>
		/// Null or empty counts as G, and case is ignored, so "x" and "d" are accepted. Any other
		/// code returns false rather than throwing.
		/// </summary>
		public bool CanConvertToFormat(string format)
		{
			if (string.IsNullOrEmpty(format)) {
				format = GeneralFormat;
			}

			string formatUpper = format.ToUpperInvariant();

			if (formatUpper == DecimalFormat ||
				formatUpper == HexadecimalFormat ||
				formatUpper == GeneralFormat) {
				return true;
			}

			return false;
		}

		public string ConvertToFormat(string format, IFormatProvider formatProvider = null, int startIndex = 0, int? count = null)
		{
			// default format = "G"
			if (string.IsNullOrEmpty(format)) {
				format = GeneralFormat;
			}

			if (formatProvider == null) {
				// for format "D": number langauge neutral (no thousands separators e.g.)
				// for format "X": does not matter
				formatProvider = CultureInfo.InvariantCulture;
			}

			// With an empty RawData the upper bound is -1, so every startIndex throws here,
			// including 0.
			if (startIndex < 0 || startIndex > RawData.Length - 1) {
				throw new ArgumentOutOfRangeException("startIndex must be between 0 and RawData.Length - 1");
			}

			if (count == null) {
				// By default the count runs to the end: six bytes with startIndex 2 give a count
				// of 4.
				count = RawData.Length - startIndex;
			}

			if (count < 0 || count > RawData.Length) {
				throw new ArgumentOutOfRangeException("count must be between 0 and RawData.Length");
			}

			// Example: length 6, startIndex 4 and count 3 pass the checks above, but 7 > 6 throws
			// here.
			if (startIndex + count > RawData.Length) {
				throw new ArgumentOutOfRangeException("startIndex + count must be <= RawData.Length");
			}

			// optimization
			byte[] rawData;

			// A request for the whole array uses RawData directly. Any slice is first copied into
			// a new array.
			if (startIndex == 0 && count == RawData.Length) {
				rawData = RawData;
			}
			else {
				rawData = new byte[count.Value];

				Array.Copy(RawData, startIndex, rawData, 0, rawData.Length);
			}

			var formatUpper = format.ToUpperInvariant();

			switch (formatUpper) {
				case DecimalFormat:
					// A ulong holds at most eight bytes, so D rejects longer slices before
					// converting. G and X accept any length.
					if (rawData.Length > 8) {
						throw new OverflowException("Value is too large for UInt64");
					}

					break;

				case GeneralFormat:
				case HexadecimalFormat:
					break;

				default:
					throw new FormatException("The format " + format + " is not supported");
			}

			if (formatUpper == HexadecimalFormat || formatUpper == GeneralFormat) {
				var hex = _bitConverter.ToString(rawData, 0);

				return hex.Replace("-", "");
			}


			// convert byte array to ulong
			ulong value = 0;

			for (int index = 0; index < rawData.Length; index++) {
				// Each shift by 8 followed by an OR reads the slice big-endian: bytes 0x01 0x02
				// give 256 + 2 = 258.
				value = (value << 8) | rawData[index];
			}

			// converts ulong to string
			return value.ToString(formatProvider);
		}

		/// <summary>
		/// Always formats the whole array, because this overload passes no startIndex or count.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return ConvertToFormat(format, formatProvider);
		}

		public override string ToString()
		{
			// Goes through the X path over the whole array, so an empty RawData throws from the
			// startIndex check.
			return "0x" + ToString(HexadecimalFormat, CultureInfo.InvariantCulture);
		}
		private readonly IxrorioBitConverter _bitConverter = new IxrorioBitConverter(true);
	}
}
