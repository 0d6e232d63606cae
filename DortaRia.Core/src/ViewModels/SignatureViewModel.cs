/*
 * Takes the customer from the temporary sale, and the receipt type, payment type and price display
 * from view parameters. It lists only sold, non-text products of the tour position. Three page
 * flags switch between customer overview, order overview and signing, and after any page command
 * exactly one of them is true. The view supplies signature points and pad sizes through delegates,
 * which IsPlayButtonEnabled reads live. Finish turns the points into images and hands everything
 * to PrintSaleViewModel.FinishSale, and only after that succeeds does it run the caller's done
 * action and dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Bank;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Signature;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// The customer signs the delivery before the receipt is printed: customer and order overview,
    /// the delivered products with sums, then the signature pads of deliverer and customer. The
    /// print sale screen passes the receipt and payment type; without them the screen is a preview
    /// only. The play button finishes the sale with the signatures.
    /// </summary>
    public class SignatureViewModel : DortaRiaBaseViewModel, ISignatureViewModel
    {
        private readonly IWorkContext _workContext;
        private readonly Customer _customer;
        private readonly TourPosition _tourPosition;
        /// <summary>
        /// Null when no receipt type was passed; the screen is then preview only and Finish returns
        /// false.
        /// </summary>
        private readonly BelegTyp? _receiptType;
        /// <summary>
        /// Falls back to Lieferschein when no payment type was passed.
        /// </summary>
        private readonly ZKonditionenKondi _paymentType;
        private bool _showCustomerOverview;
        private bool _showOrderOverview;
        /// <summary>
        /// Signing is the page shown first.
        /// </summary>
        private bool _showSigning = true;
        private string _customerInputName;
        private PointF[] _customerSignature;
        /// <summary>
        /// Starts true when the signature setting makes "customer not present" the default.
        /// </summary>
        private bool _customerNotPresent;

        public SignatureViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            _customer = _workContext.TempVerkauf.Customer;
            _tourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            _receiptType = _workContext.TakeViewParameterOrDefault<BelegTyp?>(ViewParameter.SignatureReceiptType);
            _paymentType = _workContext.TakeViewParameterOrDefault(ViewParameter.SignaturePaymentType, ZKonditionenKondi.Lieferschein);
            ShowPrices = _workContext.TakeViewParameterOrDefault(ViewParameter.SignatureShowPrice, true);
            // The tour position's contact person prefills the signer's name.
            _customerInputName = _tourPosition?.ContactPerson;
            _customerNotPresent = _workContext.DB.svz.SignatureUsage == SignatureUsage.CustomerNameAndCustomerDefaultNotPresent;

            // Without a tour position the list is empty and all sums and totals are zero.
            Products = new ObservableCollection<Product>((_tourPosition?.Products ?? new ObservableCollection<Product>()).Where(p => p.Sold && !p.IsTextProduct));

            // Bank details are looked up only when the customer has a bank link id.
            if (_customer?.BankverbID is int bankId)
            {
                var bank = new BankDB(FvRegistry.Resolve<DB.IDBManager>()).GetBankVerbindungFromBank(bankId);
                CustomerIban = bank?.Iban;
                CustomerBic = bank?.Bic;
            }
        }

        public bool ShowCustomerOverview { get => _showCustomerOverview; set => SetProperty(ref _showCustomerOverview, value); }
        public bool ShowOrderOverview { get => _showOrderOverview; set => SetProperty(ref _showOrderOverview, value); }
        public bool ShowSigning { get => _showSigning; set => SetProperty(ref _showSigning, value); }

        public IMvxCommand ShowCustomerOverviewCommand => new MvxCommand(() => ShowPage(customer: true));
        public IMvxCommand ShowOrderOverviewCommand => new MvxCommand(() => ShowPage(order: true));
        public IMvxCommand ShowSigningCommand => new MvxCommand(() => ShowPage(signing: true));

        /// <summary>
        /// Clears the other two flags, so only the requested page is shown.
        /// </summary>
        private void ShowPage(bool customer = false, bool order = false, bool signing = false)
        {
            ShowCustomerOverview = customer;
            ShowOrderOverview = order;
            ShowSigning = signing;
        }

        /// <summary>
        /// Empty name lines are dropped, so a customer with only Name1 gives a single line.
        /// </summary>
        public string CustomerName => string.Join(Environment.NewLine, new[] { _customer?.Name1, _customer?.Name2 }.Where(n => !string.IsNullOrEmpty(n)));
        /// <summary>
        /// Missing parts leave their separators; a null customer gives only a comma and spaces.
        /// </summary>
        public string CustomerAddress => $"{_customer?.Adr}, {_customer?.Plz} {_customer?.Ort}";
        public string ContactTelNumbers => string.Join(", ", new[] { _customer?.KontaktTel, _customer?.KontaktTel2, _customer?.KontaktHandy }.Where(n => !string.IsNullOrEmpty(n)));
        public string ContactFaxNumber => null;
        public string CustomerIban { get; }
        public string CustomerBic { get; }
        public string CustomerNumber => _customer?.Nr;
        public string ContactName => _customer?.KontaktName;
        public string OrderNumber => _tourPosition?.OrderNumber;

        public string PurchaseOrderNumber
        {
            get => _tourPosition?.PurchaseOrderNumber;
            set
            {
                // Without a tour position nothing is stored and no change is raised.
                if (_tourPosition == null) return;
                _tourPosition.PurchaseOrderNumber = value;
                // Stored in the database immediately, not at Finish, so Cancel keeps it.
                _workContext.DB.Order.SetPurchaseOrderNumber(_tourPosition.TourId, _tourPosition.Id, value);
                RaisePropertyChanged(nameof(PurchaseOrderNumber));
            }
        }

        public DateTime? OrderDate => _tourPosition?.OrderDate;
        public DateTime DeliveryDate => DateTime.Now;

        public ObservableCollection<Product> Products { get; } = new ObservableCollection<Product>();

        public bool ShowPrices { get; }

        /// <summary>
        /// The net amount per line is unit price times sold amount divided by the amount factor;
        /// for example, price 12.00 with 6 sold and factor 6 gives 12.00. Returned lines have
        /// negative amounts and lower the sum.
        /// </summary>
        public decimal SumExcl => Products.Sum(p => (decimal)(p.PricePerUnitExcl * p.SoldAmount / p.AmountFactor));
        public decimal SumIncl => Products.Sum(p => (decimal)p.PriceSumIncl);
        /// <summary>
        /// Tax is derived as gross minus net, not summed per line.
        /// </summary>
        public decimal SumTax => SumIncl - SumExcl;
        public string Currency => _workContext?.DB.svz.WaehrungsBezeichnung;

        /// <summary>
        /// Delivered and returned are split by the sign of SoldAmount, and the returned total is
        /// negated to be positive; for example, -3 and -2 give 5.
        /// </summary>
        public decimal TotalQtyDelivered => Products.Where(p => p.SoldAmount > 0).Sum(p => (decimal)p.SoldAmount);
        public decimal TotalQtyReturned => -Products.Where(p => p.SoldAmount < 0).Sum(p => (decimal)p.SoldAmount);
        public bool TotalQuantitiesVisible => TotalQtyReturned != 0;
        public bool TotalQtyReturnedVisible => TotalQtyReturned != 0;

        /// <summary>
        /// Set by the view. When set, these delegates take precedence over the stored arrays in
        /// IsPlayButtonEnabled and Finish.
        /// </summary>
        public Func<PointF[]> GetDelivererSignature { get; set; }
        public Func<PointF[]> GetCustomerSignature { get; set; }
        public Func<int> GetDelivererSignatureWidth { get; set; }
        public Func<int> GetDelivererSignatureHeight { get; set; }
        public Func<int> GetCustomerSignatureWidth { get; set; }
        public Func<int> GetCustomerSignatureHeight { get; set; }
        public PointF[] DelivererSignature { get; set; }
        public PointF[] CustomerSignature
        {
            get => _customerSignature;
            set
            {
                _customerSignature = value;
                // Only the customer's signature feeds the button state; the deliverer's is never
                // checked.
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public bool ShowDeliverer => _workContext?.DB.svz.SignatureUsage == SignatureUsage.DriverAndCustomer;
        public bool ShowReceiverName => _workContext?.DB.svz.SignatureUsage.IsCustomerNameRequired() == true;
        public string SignatureDelivererText => TextMsgNg.Signature_deliverer;
        public string SignatureCustomerText => TextMsgNg.Signature_consignee;

        public string CustomerInputName
        {
            get => _customerInputName;
            set
            {
                SetProperty(ref _customerInputName, value);
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public bool CustomerNotPresent
        {
            get => _customerNotPresent;
            set
            {
                SetProperty(ref _customerNotPresent, value);
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        /// <summary>
        /// The toggle is shown only for the two settings that allow the customer to be absent.
        /// </summary>
        public bool HideCustomerNotPresentToggle => _workContext?.DB.svz.SignatureUsage is not (SignatureUsage.CustomerNameAndCustomerOptionallyNotPresent or SignatureUsage.CustomerNameAndCustomerDefaultNotPresent);

        public IMvxCommand ToggleCustomerNotPresentCommand => new MvxCommand(() =>
        {
            // The command does nothing while the toggle is hidden.
            if (!HideCustomerNotPresentToggle)
                CustomerNotPresent = !CustomerNotPresent;
        });

        public bool PreviewOnly => _receiptType == null;

        /// <summary>
        /// The minimum comes from the settings for the customer's signature settings, using the
        /// default when there is no customer.
        /// </summary>
        private int MinCustomerPixels => _workContext.DB.svz.GetMinPixelSignatureCustomer(_customer?.SignatureSettings ?? default);

        /// <summary>
        /// The customer's signature needs its minimum number of points (unless the customer is
        /// not present) and, where asked for, the signer's name.
        /// </summary>
        public bool IsPlayButtonEnabled
        {
            get
            {
                // Preview mode or a missing work context always disables the button.
                if (PreviewOnly || _workContext == null) return false;
                // When the customer is not present, both the signature and the name checks are
                // skipped.
                if (CustomerNotPresent) return true;
                // Live points from the pad take precedence over the stored array, and no points
                // count as zero.
                int points = (GetCustomerSignature?.Invoke() ?? CustomerSignature)?.Length ?? 0;
                // At least one point is always required; with a minimum of 50, a signature of 40
                // points fails. The name must be non-blank only when the settings require it.
                return points >= Math.Max(1, MinCustomerPixels) && (!ShowReceiverName || !string.IsNullOrWhiteSpace(CustomerInputName));
            }
        }

        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() => Finish(), ViewIsNotClosing);

        public bool Finish()
        {
            if (!IsPlayButtonEnabled)
            {
                return false;
            }

            // No customer image is made when the customer is not present; the deliverer image is
            // made only when both parties sign.
            byte[] customerSignature = CustomerNotPresent ? null : ToImage(GetCustomerSignature?.Invoke() ?? CustomerSignature, GetCustomerSignatureWidth, GetCustomerSignatureHeight);
            byte[] delivererSignature = ShowDeliverer ? ToImage(GetDelivererSignature?.Invoke() ?? DelivererSignature, GetDelivererSignatureWidth, GetDelivererSignatureHeight) : null;
            // The fixed not-present text replaces any typed name, and a typed name is trimmed.
            string name = CustomerNotPresent ? TextMsgNg.Signature_customerNotPresent : CustomerInputName?.Trim();

            // The receipt type has a value here because preview mode returned false above. If the
            // sale fails, nothing else runs and the screen stays.
            if (!PrintSaleViewModel.FinishSale(_workContext, _receiptType.Value, _paymentType, customerSignature, delivererSignature, name))
            {
                return false;
            }

            // The done action is taken only after a successful sale.
            _workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionDone)?.Invoke();
            Dispose();
            return true;
        }

        /// <summary>
        /// Missing or empty points give no image, and missing size delegates pass 0 by 0.
        /// </summary>
        private static byte[] ToImage(PointF[] points, Func<int> width, Func<int> height) =>
            points == null || points.Length == 0 ? null : SignatureHelper.ConvertToSignature(points, width?.Invoke() ?? 0, height?.Invoke() ?? 0);

        /// <summary>
        /// Disposes without finishing the sale; a purchase order number changed earlier stays
        /// stored.
        /// </summary>
        public void Cancel()
        {
            Dispose();
        }

        public void ChangePurchaseOrderNumber()
        {
            if (_tourPosition != null)
            {
                // The shared order logic edits the number; the callback only refreshes the shown
                // value.
                OrderViewModel.ChangePurchaseOrderNumber(_workContext, _tourPosition, () => RaisePropertyChanged(nameof(PurchaseOrderNumber)));
            }
        }
    }
}
