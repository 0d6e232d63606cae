using MvvmCross.Commands;
using System;
using System.Drawing;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;
using System.Collections.ObjectModel;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Object with information about customer, whose sgnature is being proccessed
    /// </summary>
    public interface ISignatureViewModel : IViewModel, IPlayButtonLayout
    {
		/// <summary>
		/// ShowCustomerOverview, ShowOrderOverview and ShowSigning switch between the three
		/// sections of the screen. Each has a command that selects it.
		/// </summary>
		bool ShowCustomerOverview { get; set; }
		IMvxCommand ShowCustomerOverviewCommand { get; }

		bool ShowOrderOverview { get; set; }
		IMvxCommand ShowOrderOverviewCommand { get; }

		bool ShowSigning { get; set; }
		IMvxCommand ShowSigningCommand { get; }





        string CustomerName { get; }
        string CustomerAddress { get; }
        string ContactTelNumbers { get; }
        string ContactFaxNumber { get; }
        // IBAN of the customer's bank account
        string CustomerIban { get; }
        // BIC of their bank
        string CustomerBic { get; }

        string CustomerNumber { get; }
        string ContactName { get; }
        string OrderNumber { get; }
        /// <summary>
        /// Writable here, unlike OrderNumber. The driver can edit it through
        /// ChangePurchaseOrderNumber.
        /// </summary>
        string PurchaseOrderNumber { get; set; }

        /// <summary>
        /// Nullable because an order need not carry an order date. DeliveryDate always has a value.
        /// </summary>
        DateTime? OrderDate { get; }
        DateTime DeliveryDate { get; }
        ObservableCollection<Product> Products { get; }
        /// <summary>
        /// When false, the view should hide prices and the SumExcl, SumTax and SumIncl totals.
        /// </summary>
        bool ShowPrices { get; }
        /// <summary>
        /// These are the sums of Products before tax, after tax, and the tax itself, all in
        /// Currency.
        /// </summary>
        decimal SumExcl { get; }
        decimal SumIncl { get; }
        decimal SumTax { get; }
        string Currency { get; }

        decimal TotalQtyDelivered { get; }
        decimal TotalQtyReturned { get; }
        // TotalDelivered and TotalReturned should be hidden when no product was returned.
        bool TotalQuantitiesVisible { get; }
        // TotalReturned will be hidden by net "when nothing was returned" but it shouldn't in some cases.
        bool TotalQtyReturnedVisible { get; }

        /// <summary>
        /// Provides device-specific information for sign screen
        /// (coordinates of deliverer's signature points).
        /// </summary>
        Func<PointF[]> GetDelivererSignature { get; set; }
        /// <summary>
        /// Provides device-specific information for sign screen
        /// (coordinates of customer's signature points).
        /// </summary>
        Func<PointF[]> GetCustomerSignature { get; set; }

        /// <summary>
        /// These size getters are set by the platform view. Together with the point arrays they let
        /// the core scale signature points to the drawn area, so they must be assigned before the
        /// signature is read.
        /// </summary>
        Func<int> GetDelivererSignatureWidth { get; set; }
        Func<int> GetDelivererSignatureHeight { get; set; }

        Func<int> GetCustomerSignatureWidth { get; set; }
        Func<int> GetCustomerSignatureHeight { get; set; }

        /// <summary>
        /// These hold the captured points once they are taken from GetDelivererSignature and
        /// GetCustomerSignature. They are settable so that an existing signature can be restored.
        /// </summary>
        System.Drawing.PointF[] DelivererSignature { get; set; }
        System.Drawing.PointF[] CustomerSignature { get; set; }

        // show deliverer
        bool ShowDeliverer { get; }

        // show name learned
        bool ShowReceiverName { get; }

        /// <summary>
        /// kind of signature for deliverer (abhaengig von fahrzeugTyp und Order)
        /// ("zu leerende Behälter, Nummerierte Behälter und Fremdbehälter sowie Entleer- und Reinigungsauftrag" -> Übernommen,
        ///  "Rest, M15, 3816, 2239, Schlauch" -> Angeliefert,
        ///  "Kraftstoff" -> Getankt,
        ///  "Schmierstoff" -> Geliefert)
        /// </summary>
        string SignatureDelivererText { get; }

        /// <summary>
        /// text depends on order product and last order position:
        /// ("Quittung" if last position else "")
        /// </summary>
        string SignatureCustomerText { get; }

        /// <summary>
        /// This is the receiver name typed by the driver. It is shown only when ShowReceiverName is
        /// true.
        /// </summary>
        string CustomerInputName { get; set; }

        /// <summary>
        /// When the toggle is set, the customer signature is not expected.
        /// HideCustomerNotPresentToggle removes the toggle from the view.
        /// </summary>
        bool CustomerNotPresent { get; set; }
        bool HideCustomerNotPresentToggle { get; }
        IMvxCommand ToggleCustomerNotPresentCommand { get; }

		/// <summary>
		/// True when the screen only shows an existing signature and should not accept input.
		/// </summary>
		bool PreviewOnly { get; }

        void Cancel();
        void ChangePurchaseOrderNumber();

    }
}
