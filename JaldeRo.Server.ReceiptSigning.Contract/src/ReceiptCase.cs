/*
 * Packs a receipt case into one 64-bit value. The upper bits carry a country code, and the low 32
 * bits carry the case number and flags. Localize swaps in a country, and DeLocalize strips it.
 */
using System;

namespace JaldeRo.Server.ReceiptSigning.Contract {
	public enum CountryCode : long {
		Austria = 0x4154_0000_0000_0000,
		Germany = 0x4445_0000_0000_0000,
		/// <summary>
		/// Mask that keeps only the low 32 bits.
		/// </summary>
		DeLocalizedFlag = 0xFFFF_FFFF,
	}
	
	[Flags]
	public enum ReceiptCase : long {
		/// <summary>
		/// Values 1 to 7 are case numbers rather than independent bits; for example, DailyClosing
		/// equals PosReceipt | ZeroReceipt | OutOfOperationReceipt.
		/// </summary>
		PosReceipt = 0x0000_0001,
		ZeroReceipt = 0x0000_0002,
		InitialOperationReceipt = 0x0000_0003,
		OutOfOperationReceipt = 0x0000_0004,
		MonthlyClosing = 0x0000_0005,
		YearlyClosing = 0x0000_0006,
		DailyClosing = 0x0000_0007,
		FailedReceipt = 0x0001_0000,
		TrainingReceipt = 0x0002_0000,
		ReverseReceipt = 0x0004_0000,
		HandwrittenReceipt = 0x0008_0000,
		/// <summary>
		/// Bit 32 lies above the DeLocalizedFlag mask, so DeLocalize clears it along with the
		/// country.
		/// </summary>
		ImplicitTransaction = 0x0000_0001_0000_0000,
		Austria = (long) CountryCode.Austria,
		Germany = (long) CountryCode.Germany,
	}
	
	public static class ReceiptCaseExtensions {
		public static ReceiptCase Localize(this ReceiptCase value, CountryCode country)
		{
			// Stripping first lets a second call replace the country instead of mixing two codes.
			// For example, re-localizing a German case to Austria also drops ImplicitTransaction.
			value = DeLocalize(value) | (ReceiptCase) country;
			if (country == CountryCode.Germany) {
				// Only ReceiptCase.Germany signs with Internal Transaction Id, don't send it to other countries
				value |= ReceiptCase.ImplicitTransaction;
			}
			return value;
		}
		
		public static ReceiptCase DeLocalize(this ReceiptCase value)
		{
			// Example: Germany | ImplicitTransaction | PosReceipt masks down to just PosReceipt
			// (1).
			return value & (ReceiptCase) CountryCode.DeLocalizedFlag;
		}
	}
}
