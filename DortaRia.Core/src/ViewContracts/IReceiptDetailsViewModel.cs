/*
 * Shows one receipt and lets the user cancel or reprint it; cancelling can be disabled.
 */
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts
{
	public interface IReceiptDetailsViewModel : IViewModel
	{
		Receipt Receipt{ get; set; }

		bool IsReceiptCancellationDisabled { get; }

		/// <summary>
		/// Calls the cancellation.
		/// </summary>
		void CancelSale();
		void Reprint();
	}
}
