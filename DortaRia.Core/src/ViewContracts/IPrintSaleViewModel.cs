/*
 * Contract for the sale printing screen: one PrintSaleOption per payment or print choice, an
 * unlock state, the printer connection and a command to select a printer.
 */
using MvvmCross.Commands;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts
{
	public interface IPrintSaleViewModel : IViewModel
	{
		PrintSaleOption Cash { get; set; }
		PrintSaleOption BankCard { get; set; }
		PrintSaleOption Bill { get; set; }
		PrintSaleOption DeliveryNote { get; set; }
		PrintSaleOption DecideAfterPrint { get; set; }
		PrintSaleOption DoNotPrint { get; set; }
        PrintSaleOption Skonto { get; set; }
		string InfoMessage { get; }
		SaleUnlockType Unlock { get; set; }
		bool PrinterConnected { get; set; }

		IMvxCommand SelectPrinterCommand { get; }

		/// <summary>
		/// Read-only here, so the view can only observe it.
		/// </summary>
		bool ShouldBeClosed { get; }

		void Cancel();
        void Storno();
        void UnlockPaymentOption();
    }
}
