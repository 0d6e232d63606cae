namespace DortaRia.Core.ViewContracts.Data
{
	/// <summary>
	/// Represents an enumeration of button colors
	/// </summary>
	public enum CashBalanceVisualType
	{
		/// <summary>
		/// Red button color
		/// </summary>
		Expense = 0,
		/// <summary>
		/// Green button color
		/// </summary>
		PaymentReceipt = 1,
		/// <summary>
		/// Orange
		/// </summary>
		BankTransfer = 2,
		// The names the colour converter uses: red and green.
		Positive = Expense,
		Negative = PaymentReceipt,
	}
}
