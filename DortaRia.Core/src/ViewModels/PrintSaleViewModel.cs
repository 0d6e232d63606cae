using System;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Signature;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Print;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Bluetooth;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Ends the sale of the current order: the driver picks how it is paid and documented (cash,
    /// card, invoice, delivery note, or decide after printing); the options the customer's payment
    /// condition does not allow are disabled. Choosing one prints the receipt and books the sale;
    /// when the customer must sign, the signature screen comes first and finishes the sale.
    /// </summary>
    public class PrintSaleViewModel : DortaRiaBaseViewModel, IPrintSaleViewModel
    {
        private readonly IWorkContext _workContext;
        private SaleUnlockType _unlock = SaleUnlockType.NotValid;
        private bool _printerConnected;

        public PrintSaleViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            var paymentModes = _workContext.TempVerkauf.Customer?.zahlungsMode;
            Cash = CreateOption(TextMsgNg.PrintSale_Cash, BelegTyp.Barverkauf, paymentModes, ZKonditionenKondi.Barverkauf, ZKonditionenKondi.temporaryCash);
            BankCard = CreateOption(TextMsgNg.PrintSale_Card, BelegTyp.Barverkauf, paymentModes, ZKonditionenKondi.Bankomat, ZKonditionenKondi.Kreditkarte, ZKonditionenKondi.BargeldLosEcKarten);
            Bill = CreateOption(TextMsgNg.PrintSale_Invoice, BelegTyp.Rechnung, paymentModes, ZKonditionenKondi.Rechnung);
            DeliveryNote = CreateOption(TextMsgNg.PrintSale_DeliveryNote, BelegTyp.Lieferschein, paymentModes, ZKonditionenKondi.Lieferschein, ZKonditionenKondi.LieferscheinPlusPreis);
            DecideAfterPrint = CreateOption(TextMsgNg.PrintSale_DecideAfterPrint, BelegTyp.Lieferschein_Rechnung_Barverkauf, paymentModes);
            DecideAfterPrint.Enabled = Cash.Enabled || Bill.Enabled;
            // A sale is always printed here; the option stays hidden.
            DoNotPrint = new PrintSaleOption { Name = TextMsgNg.PrintSale_status_no, Visible = false, Enabled = false };
            Skonto = new PrintSaleOption
            {
                Name = TextMsgNg.PrintSale_skonto,
                Visible = _workContext.TempVerkauf.Customer?.MaxUseSkonto > 0,
                CommandAction = o => o.Selected = !o.Selected
            };

            _printerConnected = _workContext.DB.PPCCManage.GetBluetoothAddress(SerialPortDevice.Printer, BluetoothAddressOrigin.Settings) != null;
        }

        private PrintSaleOption CreateOption(string name, BelegTyp type, PaymentModes paymentModes, params ZKonditionenKondi[] kondis)
        {
            var option = new PrintSaleOption { Name = name, SaleOptionType = type, CommandAction = Choose };
            if (kondis.Length > 0)
            {
                // Without a payment condition every option is allowed.
                if (paymentModes == null)
                    option.Enabled = true;
                else
                    option.Configure(paymentModes, kondis);
            }
            return option;
        }

        public PrintSaleOption Cash { get; set; }
        public PrintSaleOption BankCard { get; set; }
        public PrintSaleOption Bill { get; set; }
        public PrintSaleOption DeliveryNote { get; set; }
        public PrintSaleOption DecideAfterPrint { get; set; }
        public PrintSaleOption DoNotPrint { get; set; }
        public PrintSaleOption Skonto { get; set; }

        public string InfoMessage
        {
            get
            {
                if (_workContext?.TempVerkauf.IsInUse() != true)
                    return TextMsgNg.PrintSale_InfoNoSale;
                if (!new[] { Cash, BankCard, Bill, DeliveryNote }.Any(o => o.Enabled))
                    return TextMsgNg.PrintSale_InfoNoPaymentCondition;
                return null;
            }
        }

        public SaleUnlockType Unlock
        {
            get => _unlock;
            set => SetProperty(ref _unlock, value);
        }

        public bool PrinterConnected
        {
            get => _printerConnected;
            set => SetProperty(ref _printerConnected, value);
        }

        public IMvxCommand SelectPrinterCommand => new MvxCommand(() =>
        {
            var dialog = UI.Resolve<ISelectBluetoothPrinterDialog>();
            dialog.ViewModel.OnCompleteAction = () => PrinterConnected = true;
            dialog.ShowDialogNonBlocking();
        });

        /// <summary>
        /// True once the sale was finished, also when that happened on the signature screen.
        /// </summary>
        public bool ShouldBeClosed { get; private set; }

        /// <summary>The payment of a document type, also the one named after printing.</summary>
        public static ZKonditionenKondi PaymentOf(BelegTyp type)
        {
            if (type == BelegTyp.Barverkauf) return ZKonditionenKondi.Barverkauf;
            if (type == BelegTyp.Rechnung) return ZKonditionenKondi.Rechnung;
            return ZKonditionenKondi.Lieferschein;
        }

        private void Choose(PrintSaleOption option)
        {
            if (!option.Enabled || !_workContext.TempVerkauf.IsInUse())
            {
                return;
            }

            // A card payment is of the card type the customer may pay with (asked when more than one).
            var payment = option == BankCard ? CardPaymentSelection.SelectCard(_workContext.TempVerkauf) : PaymentOf(option.SaleOptionType);
            if (payment == null)
            {
                return;
            }

            var customer = _workContext.TempVerkauf.Customer;
            if (customer != null && _workContext.DB.svz.GetMinPixelSignatureCustomer(customer.SignatureSettings) > 0)
            {
                _workContext.ViewParameters[ViewParameter.SignatureReceiptType] = option.SaleOptionType;
                _workContext.ViewParameters[ViewParameter.SignaturePaymentType] = payment.Value;
                _workContext.ViewParameters[ViewParameter.SignatureShowPrice] = option.SaleOptionType != BelegTyp.Lieferschein;
                _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = new Action(() => ShouldBeClosed = true);
                UI.ShowViewModel<ISignatureViewModel>();
                return;
            }

            if (FinishSale(_workContext, option.SaleOptionType, payment.Value))
            {
                ShouldBeClosed = true;
                Dispose();
            }
        }

        /// <summary>
        /// Prints the receipt of the temporary sale, which books it; stores the signatures with the
        /// sale and closes the order. False when printing failed; the sale then stays open.
        /// </summary>
        public static bool FinishSale(IWorkContext workContext, BelegTyp belegTyp, ZKonditionenKondi payment,
            byte[] customerSignature = null, byte[] delivererSignature = null, string signerName = null)
        {
            string zipPassword = workContext.DB.PPCCManage.Settings.ZIPPassword;
            void SaveSignature(int saleId, string email) => SignatureDb.SaveSaleEndSignature(saleId,
                customerSignature == null ? null : SignatureHelper.Zip(customerSignature, zipPassword),
                delivererSignature == null ? null : SignatureHelper.Zip(delivererSignature, zipPassword),
                email, signerName, null);
            // The signatures go with the sale as it is stored, before the print and its questions (quit there, the sale is done).
            var printed = PrintSaleHelper.StartPrinter(workContext.TempVerkauf, ref belegTyp, payment, PrintDruckTyp.Normal,
                out VerkaufIDBelegNr saleId, out _, out _, null, null, signerName, null, returnSheetReprint: false,
                stored: id => { if (customerSignature != null || delivererSignature != null || signerName != null) SaveSignature(id, null); });
            if (printed != PrintPrinted.printed)
            {
                return false;
            }

            // A confirmed address goes with the sale, its signature row saved again with it (replacing the one stored).
            var email = AskEmail(workContext);
            if (email != null)
                SaveSignature(saleId.VerkaufID, email);

            workContext.TM?.Bestellung.SetState(TourState.Closed);
            workContext.DB.LiveDataSender?.DataHasChanged();
            workContext.ViewManager.CloseBestellung(false);
            System.Threading.Tasks.Task.Run(() => Tour.CommonTourLogic.CheckChillerTemperature(workContext));
            return true;
        }

        /// <summary>
        /// A customer who has the driver asked gets the delivery note by e-mail to the address the driver
        /// confirms (null when it is not sent); a changed address is kept with the customer.
        /// </summary>
        private static string AskEmail(IWorkContext workContext)
        {
            var customer = workContext.TempVerkauf.Customer;
            if (customer == null || !customer.AutoEmailOptions.HasFlag(CustomerAutoEmailOptions.AskDriver))
                return null;
            var dialog = UI.Resolve<IEditEmailDialog>();
            dialog.Initialize(TextMsgNg.Message_CustomerEmailAddress, customer.Email, TextMsgNg.Message_CustomerEmailAddress_Mandatory, TextMsgNg.Message_CustomerEmailAddress_Error);
            var (address, send) = dialog.ShowDialog();
            if (address != null && address != customer.Email)
                workContext.DB.Customer.UpdateCustomerEmail(customer.ID, customer.POS, address);
            return send ? address : null;
        }

        public void Cancel()
        {
            Dispose();
        }

        /// <summary>
        /// Drops the sale of this order after confirmation and returns to the tour, which loads its
        /// stops again; the order stays open. The question blocks, so it is asked off the UI thread.
        /// </summary>
        public void Storno() => System.Threading.Tasks.Task.Run(StornoSale);

        private void StornoSale()
        {
            if (FVMsgBox.ShowMsg(TextMsgNg.Message_OrderCancelRegisterData, TextMsgNg.Menu_storno, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            TourPositionsLoader.ClearLastLoadedTourPositions(_workContext);
            _workContext.ViewManager.CloseBestellung(false);
            ShouldBeClosed = true;
            Dispose();
        }

        /// <summary>
        /// A payment option the condition does not allow can be unlocked with a code from the
        /// office.
        /// </summary>
        public void UnlockPaymentOption() => System.Threading.Tasks.Task.Run(UnlockWithCode);

        private void UnlockWithCode()
        {
            var dialog = UI.Resolve<IUnlockDialog>();
            dialog.InitSale(DateTime.Now, _workContext.TempVerkauf.Customer?.ID ?? 0);
            var unlocked = dialog.ShowDialog(TextMsgNg.UnlockDialogTitle_Payment);
            if (!dialog.UnlockApproved)
            {
                return;
            }

            Unlock = unlocked;
            Cash.Enabled |= unlocked is SaleUnlockType.Cash or SaleUnlockType.All;
            BankCard.Enabled |= unlocked is SaleUnlockType.EcCard or SaleUnlockType.All;
            Bill.Enabled |= unlocked is SaleUnlockType.Invoice or SaleUnlockType.All;
            DeliveryNote.Enabled |= unlocked is SaleUnlockType.Delivery or SaleUnlockType.All;
            RaisePropertyChanged(nameof(InfoMessage));
        }
    }
}
