/*
 * Customer and amount are read-only fields that open other views on tap. The customer field opens
 * the location search, which returns the chosen location through a callback that replaces
 * TourPosition. The amount field opens the payment details dialog on a background task and hands
 * its split back on the UI thread. Amount is the sum of that split, so the play button needs a
 * customer and a positive split. Save stores the receipt and keeps the new receipt number. It then
 * finds the stored receipt, prints it through a receipt details view model and disposes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.CashBalance;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// A payment a customer makes outside a sale (Einzahlung). The customer is the current stop or
    /// one chosen through the location search; the amount is split into cash and cheque in the
    /// payment details dialog. The play button stores the receipt for the customer and prints it.
    /// </summary>
    public class NewPaymentReceiptViewModel : DortaRiaBaseViewModel, INewPaymentReceiptViewModel
    {
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Shows the customer's Name1; it has no setter, so it is only changed by choosing a
        /// customer.
        /// </summary>
        private readonly EditableDataField _customerField;
        /// <summary>
        /// Starts from the view parameter; null when absent, which keeps the play button off until
        /// a customer is chosen.
        /// </summary>
        private TourPosition _tourPosition;
        /// <summary>
        /// An empty split gives Amount 0.
        /// </summary>
        private List<PaymentDetailsItem> _paymentDetails = new List<PaymentDetailsItem>();
        private string _receiptNr;
        private string _info;

        public NewPaymentReceiptViewModel()
        {
            _workContext = UI.Resolve<IWorkContext>();
            _tourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);

            _customerField = new EditableDataField(this, nameof(TourPosition), () => _tourPosition?.Name1)
            {
                Title = TextMsgNg.Signature_consignee,
                Editable = false,
                Clickable = true
            };
            _customerField.TextClick += ChangeCustomer;

            var amountField = new EditableDataField(this, nameof(Amount), () => Amount)
            {
                Title = TextMsgNg.CashBalance_NewItem_Amount,
                Unit = _workContext.DB.svz.WaehrungsBezeichnung,
                ValueType = DataFieldValueType.Double,
                Editable = false,
                Clickable = true
            };
            amountField.TextClick += EditPaymentDetails;

            Fields = new ObservableCollection<EditableDataField>
            {
                _customerField,
                amountField,
                new EditableDataField(this, nameof(Info), () => Info, i => Info = i as string)
                {
                    Title = TextMsgNg.CashBalance_NewItem_Info,
                    ValueType = DataFieldValueType.Text,
                    Editable = true
                }
            };
        }

        public string ReceiptNr
        {
            get => _receiptNr;
            set => SetProperty(ref _receiptNr, value);
        }

        /// <summary>
        /// E.g. cash 20 and cheque 30.50 give 50.50.
        /// </summary>
        public decimal Amount => _paymentDetails.Sum(p => p.Amount);

        public string Info
        {
            get => _info;
            set => SetProperty(ref _info, value);
        }

        public TourPosition TourPosition
        {
            get => _tourPosition;
            set
            {
                _tourPosition = value;
                RaisePropertyChanged(nameof(TourPosition));
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public ObservableCollection<EditableDataField> Fields { get; }

        public IMvxCommand ChangeCustomerCommand => new MvxCommand(ChangeCustomer);

        public bool IsPlayButtonEnabled => TourPosition != null && Amount > 0;

        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(Save, () => IsPlayButtonEnabled);

        /// <summary>
        /// The location search hands the chosen customer back instead of starting an order.
        /// </summary>
        private void ChangeCustomer()
        {
            _workContext.ViewParameters[ViewParameter.OrderActionTyp] = OrderActionTyp.customerWithoutWaypoints;
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.LocationSearchVmResult] = new Func<SearchLocation, bool>(location =>
            {
                // Setting through the property raises IsPlayButtonEnabled, so the button follows
                // the new customer.
                TourPosition = new TourPositionOrder
                {
                    DataId = location.Id,
                    DataPos = location.Pos,
                    LocationNumber = location.Number,
                    Name1 = location.Name1,
                    Name2 = location.Name2
                };
                return true;
            });
            UI.ShowViewModel<ILocationSearchViewModel>();
        }

        /// <summary>
        /// The dialog blocks until closed, so it runs off the UI thread.
        /// </summary>
        private void EditPaymentDetails()
        {
            Task.Run(() =>
            {
                using var dialog = UI.Resolve<IPaymentDetailsDialog>();
                // Only cash and cheque are offered; the current total and the current split are
                // passed in for editing, the split as null when there is none yet.
                dialog.ViewModel.Init(new HashSet<ZKonditionenKondi> { ZKonditionenKondi.Barverkauf, ZKonditionenKondi.Cheque },
                    Amount, _paymentDetails.Count > 0 ? _paymentDetails : null);
                var result = dialog.ShowDialog();
                // The result is applied on the UI thread, since it raises bound properties.
                UI.RunOnUiThread(() => SetPaymentDetails(result));
            });
        }

        public void SetPaymentDetails(List<PaymentDetailsItem> paymentDetails)
        {
            // A cancelled dialog keeps the previous split.
            if (paymentDetails == null)
            {
                return;
            }
            // The returned list replaces the old split as a whole.
            _paymentDetails = paymentDetails;
            RaisePropertyChanged(nameof(Amount));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }

        public void Save()
        {
            if (!IsPlayButtonEnabled)
            {
                return;
            }

            // The value SavePaymentReceipt returns becomes the receipt number as text, which is
            // then used to find the stored receipt.
            ReceiptNr = CashBalanceDb.SavePaymentReceipt(TourPosition.DataId, TourPosition.DataPos, ReceiptNr?.Trim() ?? string.Empty, _paymentDetails, Info?.Trim() ?? string.Empty).ToString();
            _workContext.DB.LiveDataSender?.DataHasChanged();
            // Printed as the receipt details print a receipt never printed (its first print).
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.Receipt] =
                _workContext.DB.Receipt.GetAllReceipts().First(r => r.IsPaymentReceipt && r.ReceiptNr == ReceiptNr);
            // The details view model is created only to print and is disposed right after.
            using (var details = new ReceiptDetailsViewModel())
                details.Reprint();
            Dispose();
        }

        public void Cancel()
        {
            // Cancel stores nothing.
            Dispose();
        }
    }
}
