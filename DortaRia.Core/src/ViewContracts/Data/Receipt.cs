/*
 * Holds one sale receipt for list and detail views. Header, customer and price fields are set from
 * outside, the lines are kept as a list of ReceiptArticle, and read-only properties format them
 * for bindings. Cancellation is the only state that raises change notification: setting IsStorno
 * also raises the properties derived from it. Every notification is moved to the UI thread before
 * any handler runs. The receipt also serves as its own tour position icon, using a random default
 * color picked at construction, the first letter of CustomerName1, and IsEnabled for the enabled
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Utils;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts.Data
{
    public class Receipt : ITourPositionIconConfig, INotifyPropertyChanged
    {
        private bool _isStorno;

        public int SaleID { get; set; }
        public string ReceiptNr { get; set; }
        public int FirmID { get; set; }
        public int CustomerID { get; set; }
        public BelegTyp ReceiptType { get; set; }
        public DateTime SaleDate { get; set; }
        public bool IsPrinted { get; set; }
        public int SaleVersion { get; set; }
        public decimal TotalPrice_InclTax { get; set; }
        public decimal TotalPrice_ExclTax { get; set; }
        public string CurrencySymbol { get; set; }
        public int ReceiptTyp { get; set; }
        public string CustomerNr { get; set; }
        public int CustomerPos { get; set; }
        public string CustomerName1 { get; set; }
        public string CustomerName2 { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerCity { get; set; }
        public string CustomerPostal { get; set; }
        public TourState TourState { get; set; }
        public List<ReceiptArticle> Articles { get; set; }
        public ReceiptSignature ReceiptSignature { get; set; }
        public CustomerSignatureSettings CustomerSignatureSettings { get; set; }
        public bool IsBlocked { get; set; }

        /// <summary>
        /// Changing cancellation raises IsStorno and the bindings derived from it: IsEnabled, Cancelled and IconConfig.
        /// Setting the same value raises nothing.
        /// </summary>
        public bool IsStorno
        {
            get => _isStorno;
            set
            {
                if (value == _isStorno) return;
                _isStorno = value;
                OnPropertyChanged(nameof(IsStorno));
                OnPropertyChanged(nameof(Cancelled));
                OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(IconConfig));
            }
        }

        /// <summary>
        /// False when Articles is null or no line has ShowPrice. Text lines never count, because
        /// ReceiptArticle.ShowPrice is always false for them.
        /// </summary>
        public bool ShowPrices => Articles?.Any(a => a.ShowPrice) ?? false;

        public Receipt()
        {
            Articles = new List<ReceiptArticle>();
            // Next's upper bound is exclusive, so the index covers every entry of DefaultColors.
            // Each new receipt picks on its own, so two receipts may get the same color.
            Color = CustomerColors.DefaultColors[new Random().Next(0, CustomerColors.DefaultColors.Length)];
        }

        public string NoOfProducts
        {
            get
            {
                // Text lines are left out, so a receipt with only text lines shows the no-products
                // message. A count of 1 uses the singular format and anything above uses the
                // plural; for example, 3 article lines give the plural text with 3 filled in.
                var num = Articles.Count(a => !a.IsTextLine);
                return num != 0
                    ? string.Format(
                        num > 1 ? TextMsgNg.ReceiptManagement_products : TextMsgNg.ReceiptManagement_product, num)
                    : TextMsgNg.ReceiptManagement_noProducts;
            }
        }
        /// <summary>
        /// SaleVersion includes the current version, so an unprinted current version is not yet a
        /// copy. For example, SaleVersion 3 gives 3 when IsPrinted and 2 otherwise.
        /// </summary>
        public int CopiesPrinted => IsPrinted ? SaleVersion : SaleVersion - 1;
        /// <summary>
        /// A version of 2 or more means an earlier version existed, so the receipt counts as
        /// printed even when the current version is not.
        /// </summary>
        public bool WasEverPrinted => IsPrinted || SaleVersion >= 2;
        public string ReceiptTypeString => ReceiptType.GetDisplayName(true);
        public string SaleDateString => SaleDate.ToShortDateString();
        /// <summary>
        /// Null parts join as empty strings, so missing fields leave their separators in place; for
        /// example, only a city gives ",  City".
        /// </summary>
        public string Address => CustomerAddress + ", " + CustomerPostal + " " + CustomerCity;
        public bool IsEnabled => !IsStorno;
        public string Cancelled => IsStorno ? TextMsgNg.ReceiptDetails_cancelled : null;
        public bool IsPaymentReceipt => ReceiptType == BelegTyp.Quittung;
        public bool IsSigned { get; set; }

        public string ShortInfo
        {
            get
            {
                // Quantities are summed per unit and the largest sum wins. Lines of 5 kg, 3 kg and
                // 10 pcs give 8 kg against 10 pcs, so the text ends with "10 pcs". With no
                // articles FirstOrDefault returns null, leaving only the number and the name. Text
                // lines are summed like any other line.
                var quantity = Articles.GroupBy(a => a.QuantityUnit, e => e.Quantity).Select(s => new
                {
                    unit = s.Key,
                    amount = s.Sum()
                }).OrderByDescending(d => d.amount).FirstOrDefault();
                return $"{ReceiptNr} - {CustomerName1}{(quantity != null ? $" - {quantity.amount} {quantity.unit}" : "")}";
            }
        }
        
        public override string ToString() => ShortInfo;

        #region ITourPositionIconConfig Implementation

        public Color Color { get; set; }
        TourPositionType ITourPositionIconConfig.PositionType => TourPositionType.Order;
        string ITourPositionIconConfig.Letter => CustomerName1.Substring(0, 1).ToUpper();
        System.Collections.ObjectModel.ObservableCollection<Product> ITourPositionIconConfig.Products => null;
        public bool IsLastPosition => false;
        int ITourPositionIconConfig.ImageType => 0;
        bool ITourPositionIconConfig.Enabled => IsEnabled;

        #endregion

        /// <summary>
        /// Returns the receipt itself so a binding can pass it on as the icon interface. The
        /// IsStorno setter raises this name so that the icon refreshes its Enabled state.
        /// </summary>
        public ITourPositionIconConfig IconConfig => this;

        /// <summary>
        /// The explicit accessors route subscriptions into the private delegate that
        /// OnPropertyChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }
        private PropertyChangedEventHandler _propertyChanged;

        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            // Off the UI thread, the call posts itself to the UI thread and returns. Handlers
            // therefore run only on the UI thread, where the second pass takes the direct branch.
            if (!UI.CurrentThreadIsUiThread())
            {
                UI.RunOnUiThread(() => OnPropertyChanged(propertyName));
                return;
            }
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
